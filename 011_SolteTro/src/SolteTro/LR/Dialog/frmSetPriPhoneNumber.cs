/*
 * A dialog for editing one stored phone number per line listed in PublicData.Instance.LngTb, kept
 * in a hashtable that is loaded from the server and posted back to it. The constructor fills the
 * table with empty entries and starts the background worker with prtype "userinfoautoget". DoWork
 * sends the request and copies matching response headers into the table, and the completion
 * handler then shows the value for the selected line. The OK button restarts the same worker with
 * prtype "userinfounautoset" to post the edited values, while a 400 ms timer advances a simulated
 * progress bar for as long as a request runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
namespace SolteTro.LR.Dialog
{
    public partial class frmSetPriPhoneNumber : Form
    {
        /// <summary>
        /// Shared by the UI thread and the worker; keys are "PriPhone-" + encoded login name + "-"
        /// + PhoneNumber, one per row except the "all" row, mapped to the number text.
        /// </summary>
        private Hashtable _params;
        /// <summary>
        /// Picks which request DoWork sends and how RunWorkerCompleted reacts; it must be set
        /// before each RunWorkerAsync call.
        /// </summary>
        private String prtype;
        private String loginname;
        /// <summary>
        /// Fractional progress that onprogress accumulates, because the bar only takes whole
        /// numbers.
        /// </summary>
        private double _progressBarValue = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbphone;

        public frmSetPriPhoneNumber()
        {
            InitializeComponent();
            // The status strip font is looked up first and then reused as the form font.
            this.statusStrip1.Font = LanguageHandle.changeControlStyle("StatusBarFont", this.statusStrip1.Font);
            this.Font = this.statusStrip1.Font;
            LanguageHandle.changeControlStyle(this.textBox1);
            // Binding can raise SelectedIndexChanged while _params is still null, which is why
            // showSelectedPhone checks it.
            this.cmbphone.DataSource = PublicData.Instance.LngTb;
            this.cmbphone.DisplayMember = "aliasname";
            this.cmbphone.ValueMember = "PhoneNumber";
            // The URL-encoded login name is part of every _params key, so it must match the header
            // names the server returns.
            loginname = HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname);
            _params = new Hashtable();
            string key = "";
            foreach(DataRow dr in PublicData.Instance.LngTb.Rows){
                key = dr["PhoneNumber"].ToString();
                if (key != "all")
                    _params.Add("PriPhone-" + loginname + "-" + key, "");
            }
            // The inputs stay disabled until the first load succeeds.
            this.label1.Enabled = this.label3.Enabled = this.label2.Enabled = this.cmbphone.Enabled = this.textBox1.Enabled = this.btnOk.Enabled = false;
            toolStripStatusLabel1.Text = LanguageHandle.getString("loading");
            this.toolStripProgressBar1.Visible = true;
            this.toolStripProgressBar1.Value = 0;
            prtype = "userinfoautoget";
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }
        private void frmSetPriPhoneNumber_Load(object sender, EventArgs e)
        {
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Zoos_Http.wwHttp oHttp = new Zoos_Http.wwHttp();
                oHttp.PostMode = 2;
                oHttp.KeepAlive = true;
                // The serial number goes in the "key" post field of every request.
                oHttp.AddPostKey("key", PublicData.Instance.sn);

                // RunWorkerAsync is called without an argument in this class.
                string[] arg = (string[])e.Argument;
                if (prtype == "userautosetpriphone")
                {
                    if (!oHttp.AddPostFile("filename", arg[0]))
                    {
                        e.Result = oHttp.ErrorMsg;
                        return;
                    }
                    String postData = oHttp.GetUrl(PublicData.Instance.serverurl + "ws/mobilerec.asmx/userautosetpriphone?lang=" + LanguageHandle.getLanguage() + "&uid=" + DateTime.Now.Ticks + "&siteid=" + PublicData.siteid + "&loginname=" + SolteTro.LR.Properties.Settings.Default.loginname + "&PriPhoneNumber=" + arg[1]);//发送请求并获取返回值
                }
                else
                {
                    if (prtype == "userinfounautoset")
                    {
                        // Posts one field per LngTb row in table order, reading each value from
                        // _params.
                        string sretkey = ""; foreach (DataRow dr in PublicData.Instance.LngTb.Rows)
                        {
                            sretkey = dr["PhoneNumber"].ToString();
                            if (sretkey != "all")
                                oHttp.AddPostKey("PriPhone-" + loginname + "-" + sretkey, _params["PriPhone-" + loginname + "-" + sretkey].ToString());
                        }
                    }
                    else
                    {
                        // Posts every hashtable entry, in the hashtable's own order.
                        foreach (DictionaryEntry de in _params)
                        {
                            oHttp.AddPostKey(de.Key.ToString(), de.Value.ToString());
                        }
                    }
                    // The current prtype value is sent as the loginname query parameter.
                    string postData = oHttp.GetUrl(PublicData.Instance.serverurl + "ws/mobilerec.asmx/setpriphone?lang=" + LanguageHandle.getLanguage() + "&siteid=" + PublicData.siteid + "&loginname=" + prtype);//发送请求并获取返回值
                }
                // A transport error returns the error text, which the completion handler reports
                // as a failed save.
                if (oHttp.Error == true) { e.Result = oHttp.ErrorMsg; return; }
                // The "msg" response header carries the outcome, so the body is not read.
                string strRet = (string)oHttp.Headers["msg"];
                if (strRet == "true")
                {
                    // Only headers whose names exactly match an existing _params key are copied,
                    // URL-decoded, and any other headers are ignored.
                    string[] keys = oHttp.Headers.AllKeys;
                    foreach (String key in keys)
                    {

                        if (_params.ContainsKey(key))
                            _params[key] = HttpUtility.UrlDecode(oHttp.Headers.Get(key));

                    }
                }
                else if (strRet == "needsetpriphone")
                {
                    // A string[] result makes the completion handler skip all three of its
                    // branches.
                    e.Result = new string[] { prtype, arg[1] };
                    return;
                }
                // On success this is "true", which the completion handler checks for.
                e.Result = strRet;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message; MyDeBug.debug("error:" + ex.ToString());
            }

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) { return; }
            try
            {
                // The timer is stopped and _progressBarValue is reset here so the next run starts
                // at 0.
                toolStripStatusLabel1.Text = LanguageHandle.getString("check");
                timer1.Enabled = false;
                toolStripProgressBar1.Value = 100;
                _progressBarValue = 0;
                this.toolStripProgressBar1.Visible = false;
                if (e.Cancelled) { return; }
                if (e.Error != null) return;
                // A "true" result is the only case that fills the text box from the loaded values
                // and re-enables the inputs.
                if (e.Result.ToString() == "true")
                {
                    string key = "";
                    foreach (DataRow dr in PublicData.Instance.LngTb.Rows)
                    {
                        key = dr["PhoneNumber"].ToString();
                        if (key != "all")
                            _params["PriPhone-" + loginname + "-" + key] = _params["PriPhone-" + loginname + "-" + key];
                    }
                    showSelectedPhone();
                    this.label1.Enabled = this.label3.Enabled = this.label2.Enabled = this.cmbphone.Enabled = this.textBox1.Enabled = this.btnOk.Enabled = true;
                }
                else if (e.Result.ToString() == "systemerr")
                {
                    this.label1.Enabled = this.label3.Enabled = this.label2.Enabled = this.cmbphone.Enabled = this.textBox1.Enabled = this.btnOk.Enabled = true;
                    MessageBox.Show(LanguageHandle.getString("systemerr"));
                }
                else if (e.Result.GetType() != typeof(string[]))
                {
                    if (prtype == "userinfounautoset")
                    {
                        this.label1.Enabled = this.label3.Enabled = this.label2.Enabled = this.cmbphone.Enabled = this.textBox1.Enabled = this.btnOk.Enabled = true;
                    }
                    MyDeBug.debug(e.Result as string);
                    MessageBox.Show(LanguageHandle.getString("setfailed"));
                }
            }
            catch (Exception ex) { 
                MyDeBug.debug("error:"+ex.ToString());
            }

        }
        /// <summary>
        /// DoWork never checks CancellationPending, so this loop pumps messages until the HTTP call
        /// returns, and only then closes the form.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
            while (backgroundWorker1.IsBusy)
                Application.DoEvents();
            this.Close();
        }
        /// <summary>
        /// The text box loses focus when the button is clicked, so its Validating and Validated
        /// handlers have already stored the digits in _params before this runs.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty box is allowed and posts an empty value, but "12345" (5 characters) is
            // rejected.
            if (!string.IsNullOrEmpty(this.textBox1.Text) && this.textBox1.Text.Trim().Length < 7)
            {
                MessageBox.Show((string)LR.Res.ParamsSetting.sNumber);
                this.textBox1.Focus();
                return;
            }
            this.label1.Enabled = this.label3.Enabled = this.label2.Enabled = this.cmbphone.Enabled = this.textBox1.Enabled = this.btnOk.Enabled = false;
            toolStripStatusLabel1.Text = LanguageHandle.getString("EC030520");
            this.toolStripProgressBar1.Visible = true;
            this.toolStripProgressBar1.Value = 0;
            prtype = "userinfounautoset";
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            onprogress();
        }
        /// <summary>
        /// The bar moves quickly at first and slows near the end. Steps of 5.2 take it from 0 to 68
        /// on the 13th tick (about 5 s), then steps of 1.6 apply until 85, then 0.2 until 95, then
        /// 0.04. The &lt;=100 guard keeps it from going past 100 while the request is still
        /// running.
        /// </summary>
        void onprogress()
        {
            if (this.toolStripProgressBar1.Value < 65)
            {
                _progressBarValue += 5.2;
                if (_progressBarValue <= 100)
                    this.toolStripProgressBar1.Value = Convert.ToInt32(_progressBarValue);
            }
            else if (this.toolStripProgressBar1.Value < 85)
            {
                _progressBarValue += 1.6;
                if (_progressBarValue <= 100)
                    this.toolStripProgressBar1.Value = Convert.ToInt32(_progressBarValue);
            }
            else if (this.toolStripProgressBar1.Value < 95)
            {
                _progressBarValue += 0.2;
                if (_progressBarValue <= 100)
                    this.toolStripProgressBar1.Value = Convert.ToInt32(_progressBarValue);
            }
            else if (this.toolStripProgressBar1.Value < 100)
            {
                _progressBarValue += 0.04;
                if (_progressBarValue <= 100)
                    this.toolStripProgressBar1.Value = Convert.ToInt32(_progressBarValue);
            }
        }

        /// <summary>
        /// The text box shows the _params entry for the selected line's PhoneNumber.
        /// </summary>
        private void showSelectedPhone()
        {
            if (this.cmbphone.SelectedValue != null && this._params != null)
                this.textBox1.Text = this._params["PriPhone-" + loginname + "-" + this.cmbphone.SelectedValue].ToString();
        }

        private void cmbphone_SelectedIndexChanged(object sender, EventArgs e)
        {
            showSelectedPhone();
        }

        /// <summary>
        /// Runs after Validating, so the stored value holds only digits.
        /// </summary>
        private void textBox1_Validated(object sender, EventArgs e)
        {
            if (this.cmbphone.SelectedValue == null) return;
            this._params["PriPhone-" + loginname + "-" + this.cmbphone.SelectedValue.ToString()] = this.textBox1.Text;
        }

        /// <summary>
        /// Keeps only the digits of the trimmed text, so "12-34 56" becomes "123456". Text pasted
        /// into the box skips KeyPress, which is why the digits are also filtered here.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            string result = "";
            char c;
            if (string.IsNullOrEmpty(this.textBox1.Text.Trim())) return;
            string text = this.textBox1.Text.Trim();
            for (int j = 0; j < text.Length; j++)
            {
                c = text[j];
                if (char.IsDigit(c))
                {
                    result = result + c;
                }
            }
            this.textBox1.Text = result;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, which must stay allowed so the user can delete.
            if (e.KeyChar == 8) return;
            if (!char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer runs on a 400 ms interval, and the worker is created with
        /// WorkerSupportsCancellation enabled, which btnCancle_Click relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetPriPhoneNumber));
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnCancle = new System.Windows.Forms.Button();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnOk = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbphone = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnCancle
            // 
            resources.ApplyResources(this.btnCancle, "btnCancle");
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Validated += new System.EventHandler(this.textBox1_Validated);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbphone
            // 
            this.cmbphone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbphone.FormattingEnabled = true;
            resources.ApplyResources(this.cmbphone, "cmbphone");
            this.cmbphone.Name = "cmbphone";
            this.cmbphone.SelectedIndexChanged += new System.EventHandler(this.cmbphone_SelectedIndexChanged);
            // 
            // frmSetPriPhoneNumber
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbphone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmSetPriPhoneNumber";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSetPriPhoneNumber_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
