/*
 * Collects a site ID, login name, password and optional client code, checks them locally, and
 * signs in to another site on a BackgroundWorker so the dialog stays responsive. btnLogin_Click
 * validates the input, rebuilds htParams, encrypts the password and client code with the numeric
 * part of the site ID, and starts bgwLogin. bgwLogin_DoWork picks one of three HTTP requests by
 * the shared Action field and returns a status string. bgwLogin_RunWorkerCompleted maps that
 * string to a message, a verification-code prompt or a follow-up request. A successful login is
 * chained into either a parameter upload or a site confirmation, chosen by act, and only their
 * success sets DialogResult.OK.
 */
using System;
using System.IO;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using SolteTro.Public;
using SolteTro.LR.Properties;
using Zoos_Http;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.MultiSite
{
    /// <summary>
    /// The Cancel button closes the form through its DialogResult property, without a click
    /// handler, and it is disabled while a request runs.
    /// </summary>
    public class frmSiteLogin : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripProgressBar tspbProgress;
        private System.Windows.Forms.TextBox txtClientCode;
        private System.Windows.Forms.Label lblClientCode;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.Label lblLoginName;
        private System.Windows.Forms.Label lblSiteID;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpLogin;
        private System.ComponentModel.BackgroundWorker bgwLogin;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.ComboBox cboSiteID;
        /// <summary>
        /// Verification code entered in CheckLoginFrm. It is empty until the server asks for one,
        /// then it is sent as args[5] on each later login attempt from this form instance.
        /// </summary>
        private string verifyCode;
        /// <summary>
        /// Mode set before the form is shown. When it is empty, the site list is not loaded and the
        /// site box stays editable after a request. When it equals Str(16558), the login also
        /// requests every htParams key, sites SiteMangeData reports as active are rejected, and
        /// success leads to the parameter upload instead of site confirmation.
        /// </summary>
        public string act;
        /// <summary>
        /// Selects which request bgwLogin_DoWork sends and how the completion handler reads the
        /// result. The constructor leaves it empty and btnLogin_Click does not set it, so a login
        /// request is sent only when it already equals Str(273902). StartParamsUpload and
        /// StartSiteConfirm overwrite it.
        /// </summary>
        public string Action;
        /// <summary>
        /// Parameter table keyed by the strings resolved from ParamKeyIds. InitParams resets every
        /// value to empty before each login, the login response fills the matching keys, and the
        /// upload posts each entry under the site ID prefix.
        /// </summary>
        public System.Collections.Hashtable htParams;

        /// <summary>
        /// String ids resolved through Str into the htParams keys. Two ids that resolve to the same
        /// text would make Hashtable.Add in InitParams throw.
        /// </summary>
        private static readonly int[] ParamKeyIds = new int[]
        {
            520838, 520886, 520926, 169952, 520970, 520998, 521030, 521058, 521110, 521144,
            521186, 521222, 252112, 521268, 521308, 521342, 521380, 521430, 521468, 521494,
            521544, 521574, 521610, 521652, 521684, 521726, 521758, 521800, 521842, 521874,
            521906, 521940, 521972, 522006, 522058, 522112, 522160, 522210, 522266, 522316,
            522368, 522428, 522484, 522544, 522604, 522652, 522686, 522730, 522758, 522794,
            522814, 522856, 522894, 522932, 522974, 523002, 523030, 523074, 523120, 523164,
            523206, 523244, 523272, 523312, 523352, 523404, 523434, 523466, 523492, 523518,
            523544, 523570, 523596, 523622, 523656, 523692, 523722, 523754, 523800, 523846,
            523894, 523956, 523992, 524034, 524076, 524114, 524148, 524198, 524224, 524264,
            524296, 524324, 524354, 524386, 524422, 524454, 524490, 524526, 524564, 524604,
            524642, 524698, 524754, 524792, 524832, 524872, 524912, 524958, 525012, 525066,
            525122, 525176, 525228, 525276, 525322, 525368, 525416, 525464, 170246, 170312,
            170380, 170454, 170526, 170560, 170594, 170630, 171382, 171414, 171738
        };

        /// <summary>
        /// act, Action and verifyCode start as empty strings before InitializeComponent runs. The
        /// font is replaced after the layout is built.
        /// </summary>
        public frmSiteLogin()
        {
            Action = string.Empty;
            act = string.Empty;
            this.verifyCode = string.Empty;
            InitializeComponent();
            this.Font = (Font)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control Name and every resource key passed to ApplyResources comes from Str, so
        /// layout, text and sizes are read from the form's resources under those keys. AcceptButton
        /// makes Enter trigger btnLogin.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSiteLogin));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.txtClientCode = new System.Windows.Forms.TextBox();
            this.lblClientCode = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.lblSiteID = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpLogin = new System.Windows.Forms.GroupBox();
            this.cboSiteID = new System.Windows.Forms.ComboBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.bgwLogin = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1.SuspendLayout();
            this.grpLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsslStatus, this.tspbProgress });
            resources.ApplyResources(this.statusStrip1, Str(1976));
            this.statusStrip1.Name = Str(1976);
            this.statusStrip1.SizingGrip = false;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = Str(27330);
            resources.ApplyResources(this.tsslStatus, Str(27330));
            this.tsslStatus.Spring = true;
            // 
            // tspbProgress
            // 
            this.tspbProgress.Name = Str(27376);
            resources.ApplyResources(this.tspbProgress, Str(27376));
            // 
            // txtClientCode
            // 
            resources.ApplyResources(this.txtClientCode, Str(520734));
            this.txtClientCode.Name = Str(520734);
            // 
            // lblClientCode
            // 
            resources.ApplyResources(this.lblClientCode, Str(10856));
            this.lblClientCode.Name = Str(10856);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, Str(520760));
            this.txtPassword.Name = Str(520760);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, Str(10890));
            this.lblPassword.Name = Str(10890);
            // 
            // txtLoginName
            // 
            resources.ApplyResources(this.txtLoginName, Str(520784));
            this.txtLoginName.Name = Str(520784);
            // 
            // lblLoginName
            // 
            resources.ApplyResources(this.lblLoginName, Str(10680));
            this.lblLoginName.Name = Str(10680);
            // 
            // lblSiteID
            // 
            resources.ApplyResources(this.lblSiteID, Str(10920));
            this.lblSiteID.Name = Str(10920);
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, Str(30570));
            this.btnLogin.Name = Str(30570);
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, Str(30540));
            this.btnCancel.Name = Str(30540);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpLogin
            // 
            this.grpLogin.Controls.Add(this.cboSiteID);
            this.grpLogin.Controls.Add(this.lblTip);
            this.grpLogin.Controls.Add(this.txtPassword);
            this.grpLogin.Controls.Add(this.lblLoginName);
            this.grpLogin.Controls.Add(this.txtLoginName);
            this.grpLogin.Controls.Add(this.lblPassword);
            this.grpLogin.Controls.Add(this.lblSiteID);
            this.grpLogin.Controls.Add(this.lblClientCode);
            this.grpLogin.Controls.Add(this.txtClientCode);
            resources.ApplyResources(this.grpLogin, Str(15788));
            this.grpLogin.Name = Str(15788);
            this.grpLogin.TabStop = false;
            // 
            // cboSiteID
            // 
            this.cboSiteID.FormattingEnabled = true;
            resources.ApplyResources(this.cboSiteID, Str(273882));
            this.cboSiteID.Name = Str(273882);
            this.cboSiteID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSiteID_KeyPress);
            // 
            // lblTip
            // 
            resources.ApplyResources(this.lblTip, Str(10822));
            this.lblTip.ForeColor = System.Drawing.Color.Blue;
            this.lblTip.Name = Str(10822);
            // 
            // bgwLogin
            // 
            this.bgwLogin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLogin_DoWork);
            this.bgwLogin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLogin_RunWorkerCompleted);
            // 
            // frmSiteLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, Str(2496));
            this.Controls.Add(this.grpLogin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Str(520810);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSiteLogin_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpLogin.ResumeLayout(false);
            this.grpLogin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Central lookup from a numeric id to text. Every post key, URL fragment, status code and
        /// control name in this form goes through it, and the cast expects the lookup to return a
        /// string.
        /// </summary>
        private static string Str(int id)
        {
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }

        /// <summary>
        /// Returns the trimmed text, while btnLogin_Click checks the length of the untrimmed text.
        /// </summary>
        public string SiteID
        {
            get { return this.cboSiteID.Text.Trim(); }
            set { this.cboSiteID.Text = value; }
        }
        public string LoginName
        {
            get { return this.txtLoginName.Text; }
            set { this.txtLoginName.Text = value; }
        }
        /// <summary>
        /// The password is sent exactly as typed. Only the login name is trimmed, in
        /// btnLogin_Click.
        /// </summary>
        public string LoginPassword
        {
            get { return this.txtPassword.Text; }
            set { this.txtPassword.Text = value; }
        }

        private void frmSiteLogin_Load(object sender, System.EventArgs e)
        {
            // A site ID set before the form loads locks the combo box, and an empty one leaves it
            // editable.
            this.cboSiteID.Enabled = string.IsNullOrEmpty(this.cboSiteID.Text);
            // With no mode in act, the drop-down list stays empty and the user types the site ID.
            if (string.IsNullOrEmpty(this.act))
            {
                return;
            }
            this.LoadSites();
        }

        private void LoadSites()
        {
            // Items are cleared first so a repeated load does not duplicate entries. A null source
            // leaves the list empty.
            this.cboSiteID.Items.Clear();
            if (SiteMangeData.LoginLoadSites == null)
            {
                return;
            }
            foreach (string site in SiteMangeData.LoginLoadSites)
            {   
                this.cboSiteID.Items.Add(site);
            }
        }

        private void InitParams()
        {            
            // A new table is built for each login attempt, so values from an earlier response
            // never carry into the next upload.
            htParams = new Hashtable();
            foreach (int id in ParamKeyIds)
            {
                htParams.Add(Str(id), "");
            }
        }

        private void btnLogin_Click(object sender, System.EventArgs e)
        { 
            // Clicks are ignored while a request runs. This is also the guard while a chained
            // upload or confirmation is in flight, because the completion handler re-enables the
            // controls after starting it.
            if (this.bgwLogin.IsBusy)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.cboSiteID.Text.Trim()))
            {
                this.cboSiteID.Focus();
                return;
            }
            // The untrimmed text must be exactly 11 characters. The first 3 are later dropped and
            // the rest is parsed as the site number.
            if (this.cboSiteID.Text.Length != 11)
            {
                MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.gTLSIVckrU1());
                this.cboSiteID.Focus();
                return;
            }
            // The site ID stored in Settings.Default.websiteid is refused as a target.
            if (string.Compare(this.cboSiteID.Text.Trim(), Settings.Default.websiteid) == 0)
            {
                MessageBox.Show(this, (string)sYXi9oosrH1b6IQr7b.hE3Gj8vN8B7YuuN5pT.stigL9yqSa());
                this.cboSiteID.Focus();
                return;
            }
            // An empty server URL from CheckData means the site ID does not resolve to a server,
            // so nothing is sent.
            if (CheckData.ChecKServerUrl(this.cboSiteID.Text) == "")
            {
                MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.LssStM5xBAa());
                this.cboSiteID.Focus();
                return;
            }
            // The trimmed name is written back, so the posted name and the name passed to
            // CheckLoginFrm match what the user sees.
            this.txtLoginName.Text = this.txtLoginName.Text.Trim();
            if (string.IsNullOrEmpty(this.txtLoginName.Text.Trim()))
            {
                this.txtLoginName.Focus();
                return;
            }
            // The name is checked against the platform's invalid file-name characters, then
            // invalid path characters, then the Str(4040) text. The first hit reports the
            // character at its index and stops.
            int index = this.txtLoginName.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars());
            if (index > -1)
            {
                this.ShowInvalidLoginChar(index);
                return;
            }
            index = this.txtLoginName.Text.IndexOfAny(System.IO.Path.GetInvalidPathChars());
            if (index > -1)
            {
                this.ShowInvalidLoginChar(index);
                return;
            }
            index = this.txtLoginName.Text.IndexOf(Str(4040));
            if (index > -1)
            {
                this.ShowInvalidLoginChar(index);
                return;
            }
            // In the Str(16558) mode, a site that SiteMangeData reports as active is rejected.
            if (string.Compare(this.act, Str(16558)) == 0 && SiteMangeData.IsActive(this.cboSiteID.Text.Trim()))
            {
                MessageBox.Show(this, (string)sYXi9oosrH1b6IQr7b.hE3Gj8vN8B7YuuN5pT.dM3gBf1Rji());
                this.cboSiteID.Focus();
                return;
            }
            int siteNumber;
            // For an 11-character ID ending in 00012345, Remove(0, 3) leaves 00012345, siteNumber
            // is 12345, and the key passed to jiami.Encrypt is "12345", so leading zeros never
            // reach the key. Text that int.TryParse cannot read stops here.
            if (!int.TryParse(this.cboSiteID.Text.Remove(0, 3), out siteNumber))
            {
                MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.rTAStHtHeYv());
                this.cboSiteID.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.txtLoginName.Text))
            {
                MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.URwStjpIkmf());
                this.txtLoginName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.txtPassword.Text))
            {
                MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.hQDSt0GgStl());
                this.txtPassword.Focus();
                return;
            }

            // Parameters are reset before the request so the worker fills a fresh table.
            this.InitParams();
            string clientCode = this.txtClientCode.Text.Trim();
            // With no client code typed, a random six-digit value from 100000 to 999998 is used,
            // because Random.Next excludes its upper bound.
            if (string.IsNullOrEmpty(clientCode))
            {
                clientCode = new Random().Next(100000, 999999).ToString();
            }
            // Both the client code and the password are encrypted with the site number's decimal
            // text as the key. The login name and site ID are sent in clear.
            clientCode = jiami.Encrypt(clientCode, siteNumber.ToString());

            // The argument order is fixed: bgwLogin_DoWork reads indexes 0 to 5 by position for
            // the login post. Index 6 holds act, which the worker reads from the field instead.
            string[] args = new string[7];
            args[0] = this.txtLoginName.Text;
            args[1] = jiami.Encrypt(this.txtPassword.Text, siteNumber.ToString());
            args[2] = this.cboSiteID.Text;
            args[3] = PublicData.BuildClientDISKID();
            args[4] = clientCode;
            args[5] = this.verifyCode;
            args[6] = this.act;
            // Controls are locked before the worker starts. The worker gets the typed values
            // through args and does not read the text boxes.
            this.BeginBusy();
            this.bgwLogin.RunWorkerAsync(args);
        }

        /// <summary>
        /// The message contains the Str(25746) placeholder, which is replaced by the offending
        /// character. For the Str(4040) check, the index is where that text starts, so only its
        /// first character is shown.
        /// </summary>
        private void ShowInvalidLoginChar(int index)
        {
            string message = (string)xQasy1QmNxf2YA9MVxH.qEtLyGQHhvkRY2t0Pfx.fNSEPY5qLOt();
            MessageBox.Show(this, message.Replace(Str(25746), this.txtLoginName.Text[index].ToString()));
            this.txtLoginName.Focus();
        }

        /// <summary>
        /// Locks input and shows a status text while a request runs. The site box is enabled here,
        /// and EndBusy sets it from act afterwards.
        /// </summary>
        private void BeginBusy()
        {
            this.btnCancel.Enabled = false;
            this.btnLogin.Enabled = false;
            this.txtPassword.ReadOnly = true;
            this.txtLoginName.ReadOnly = true;
            this.txtClientCode.ReadOnly = true;
            this.cboSiteID.Enabled = true;
            this.tsslStatus.Visible = true;
            this.tsslStatus.Text = (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.qhWStWubL8a();
            this.UseWaitCursor = true;
        }

        /// <summary>
        /// Restores input after each completed, failed or errored request. The site box stays
        /// editable only when act is empty.
        /// </summary>
        private void EndBusy()
        {
            this.btnCancel.Enabled = true;
            this.btnLogin.Enabled = true;
            this.txtPassword.ReadOnly = false;
            this.txtLoginName.ReadOnly = false;
            this.txtClientCode.ReadOnly = false;
            this.cboSiteID.Enabled = string.IsNullOrEmpty(this.act);
            this.tsslStatus.Text = "";
            this.tsslStatus.Visible = false;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Second step after a login in the Str(16558) mode. It switches Action to the upload
        /// request and sends the site ID, which the worker uses as a prefix for every parameter key
        /// and as the last URL segment.
        /// </summary>
        private void StartParamsUpload()
        {
            if (this.bgwLogin.IsBusy)
            {
                return;
            }
            Action = Str(525506);
            this.BeginBusy();
            this.bgwLogin.RunWorkerAsync(new string[] { this.cboSiteID.Text.Trim() });
        }

        /// <summary>
        /// Second step after a login in any other mode. It switches Action to the confirmation
        /// request for the same site ID.
        /// </summary>
        private void StartSiteConfirm()
        {
            if (this.bgwLogin.IsBusy)
            {
                return;
            }
            Action = Str(525528);
            this.BeginBusy();
            this.bgwLogin.RunWorkerAsync(new string[] { this.cboSiteID.Text.Trim() });
        }

        /// <summary>
        /// Runs on a pool thread and touches no controls. It reads args, act, Action, htParams and
        /// settings, and reports back through e.Result. HTTP failures return the error text and
        /// exceptions return their message, so the completion handler can show an unrecognised
        /// result unchanged.
        /// </summary>
        private void bgwLogin_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            System.IO.StreamReader reader = null;
            try
            {
                string[] args = (string[])e.Argument;
                wwHttp http = new wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;

                // Login request. It posts the six form values, the current site ID from settings
                // only in the Str(16558) mode, and the language derived from Settings.Default.lng.
                if (string.Compare(Action, Str(273902)) == 0)
                {
                    http.AddPostKey(Str(20844), args[0]);
                    http.AddPostKey(Str(194292), args[1]);
                    http.AddPostKey(Str(25964), args[2]);
                    http.AddPostKey(Str(33538), args[3]);
                    http.AddPostKey(Str(18568), args[4]);
                    http.AddPostKey(Str(194358), args[5]);
                    http.AddPostKey(Str(21032), string.Compare(act, Str(16558)) == 0 ? Settings.Default.websiteid : "");
                    http.AddPostKey(Str(25820), (string)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Th7EjIAJhvS(Settings.Default.lng));
                    // Cancellation is checked only here and for each response line, and this form
                    // never calls CancelAsync.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // In the Str(16558) mode every parameter key is posted with an empty value,
                    // and response lines carrying those keys fill htParams.
                    if (string.Compare(act, Str(16558)) == 0)
                    {
                        foreach (DictionaryEntry entry in htParams)
                        {
                            http.AddPostKey(entry.Key.ToString(), "");
                        }
                    }
                    reader = (System.IO.StreamReader)http.GetUrlStream(CheckData.ChecKServerUrl(args[2]) + Str(525556) + (string)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS());
                    if (http.Error)
                    {
                        // The HTTP error text gets an extra message appended. It matches no status
                        // code, so the completion handler's final else shows it unchanged.
                        e.Result = http.ErrorMsg + (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.ukbSIvmblO3();
                        return;
                    }
                    string result = null;
                    long length = http.WebResponse.ContentLength;
                    Hashtable values = new Hashtable();
                    // A missing stream or a zero or negative content length ends with an empty
                    // result, and the body is not read.
                    if (reader == null || length <= 0L)
                    {
                        e.Result = "";
                        return;
                    }
                    char separator = '|';
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // Each line is key|value. Only the first two fields are used, so text
                        // after a second | is dropped, and the first line for a key wins over
                        // later duplicates. Example: the value a%20b is stored as "a b".
                        string[] parts = line.Split(new char[] { separator });
                        if (parts.Length >= 2 && !values.Contains(parts[0]))
                        {
                            values.Add(parts[0], HttpUtility.UrlDecode(parts[1]));
                            // Only keys that already exist in htParams are copied there. Other
                            // keys are kept only in values, for the status lookup.
                            if (htParams.Contains(parts[0]))
                            {
                                htParams[parts[0]] = HttpUtility.UrlDecode(parts[1]);
                            }
                        }
                    }
                    // Closed and nulled here so the finally block does not close it a second time.
                    reader.Close();
                    reader = null;

                    // The status field decides the result. When it is missing or empty, three
                    // marker keys are checked in order and the last one present wins, so
                    // Str(195296) overrides Str(195280), which overrides Str(23490). With none
                    // present the result stays null.
                    result = values[Str(18746)] as string;
                    if (string.IsNullOrEmpty(result))
                    {
                        if (values[Str(23490)] as string != null)
                        {
                            result = Str(23490);
                        }
                        if (values[Str(195280)] as string != null)
                        {
                            result = Str(195280);
                        }
                        if (values[Str(195296)] as string != null)
                        {
                            result = Str(195296);
                        }
                    }
                    e.Result = result;
                    return;
                }

                // Upload request. Each htParams entry is posted under the site ID followed by its
                // key, with null values sent as empty text. The status comes back in a response
                // header, not the body.
                if (string.Compare(Action, Str(525506)) == 0)
                {
                    http.AddPostKey(Str(18568), PublicData.Instance.sn);
                    foreach (DictionaryEntry entry in htParams)
                    {
                        http.AddPostKey(args[0] + entry.Key.ToString(), entry.Value == null ? "" : entry.Value.ToString());
                    }
                    http.GetUrl(PublicData.Instance.serverurl + Str(525588) + (string)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS() + Str(24330) + PublicData.siteid + Str(525632) + args[0]);
                    if (http.Error)
                    {
                        e.Result = http.ErrorMsg;
                        return;
                    }
                    e.Result = http.Headers[Str(18746)];
                    return;
                }

                // Confirmation request, using the same URL pattern as the upload with a different
                // path and no parameters. Any other Action value gives an empty result.
                if (string.Compare(Action, Str(525528)) == 0)
                {
                    http.AddPostKey(Str(18568), PublicData.Instance.sn);
                    http.GetUrl(PublicData.Instance.serverurl + Str(525654) + (string)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS() + Str(24330) + PublicData.siteid + Str(525632) + args[0]);
                    if (http.Error)
                    {
                        e.Result = http.ErrorMsg;
                        return;
                    }
                    e.Result = http.Headers[Str(18746)];
                }
                else
                {
                    e.Result = "";
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the result so the user sees it, and the full text
                // goes to the debug log.
                e.Result = ex.Message;
                MyDeBug.debug(Str(525696) + ex.ToString());
            }
            finally
            {
                // Closes the stream on every early return or exception in the login branch.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and maps each request's string result to a message or a next step.
        /// EndBusy in the finally block runs after whatever step was started here.
        /// </summary>
        private void bgwLogin_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns before the try block, so its finally block and EndBusy do
            // not run for it.
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                // A null result comes from a login response with no status or marker key, or from
                // a missing status header.
                if (e.Result == null)
                {
                    MessageBox.Show((string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP());
                    return;
                }
                if (string.Compare(Action, Str(273902)) == 0)
                {
                    string result = e.Result.ToString();
                    // Str(12220) is the success code for all three requests. After a login, the
                    // second request starts at once and finds the worker idle, because
                    // BackgroundWorker clears IsBusy before raising this event. The finally block
                    // below then re-enables the controls while that request runs.
                    if (result == Str(12220))
                    {
                        if (string.Compare(act, Str(16558)) == 0)
                        {
                            this.StartParamsUpload();
                        }
                        else
                        {
                            this.StartSiteConfirm();
                        }
                    }
                    else if (result == Str(114454))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Jo7SQPadG38());
                    }
                    else if (result == Str(195418))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.coTSIoDP3KW());
                    }
                    else if (result == Str(195434))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.TsvStZHeCpw());
                    }
                    else if (result == Str(195452))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.cngStPlwdA7());
                    }
                    else if (result == Str(195470))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.S53SIWKQ7jD());
                    }
                    else if (result == Str(195500))
                    {
                        MessageBox.Show(this, (string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FnWSrYsMtLV());
                    }
                    else if (result == Str(126068))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.kWeSI16j0Nf());
                    }
                    else if (result == Str(195540))
                    {
                        // Shows the same message as Str(195470), then moves focus to the site box
                        // so that field can be corrected.
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.S53SIWKQ7jD());
                        this.cboSiteID.Focus();
                    }
                    else if (result == Str(195564))
                    {
                        // Codes tied to one input move focus to that field after the message.
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.MMJSIw18Ckk());
                        this.txtLoginName.Focus();
                    }
                    else if (result == Str(195584))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.j1HSIRTNbY1());
                        this.txtPassword.Focus();
                    }
                    else if (result == Str(195622))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.wGNSIi4cp6T());
                    }
                    else if (result == Str(195662))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.K0DStKZW19J());
                    }
                    else if (result == Str(195678))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Cr6StV2G8ZC());
                    }
                    else if (result == Str(195712))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.t0jSt1YKnTr());
                    }
                    else if (result == Str(23490))
                    {
                        // The server asks for a verification code. CheckLoginFrm is shown for this
                        // site and name; on OK the code is kept in verifyCode and the login button
                        // is clicked again, which repeats validation and sends the code as
                        // args[5]. Cancelling the prompt leaves the form idle.
                        CheckLoginFrm checkLogin = new CheckLoginFrm();
                        checkLogin.id = this.cboSiteID.Text.Trim();
                        checkLogin.name = this.txtLoginName.Text.Trim();
                        if (checkLogin.ShowDialog(this) == DialogResult.OK)
                        {
                            this.verifyCode = checkLogin.vcode;
                            this.btnLogin.PerformClick();
                        }
                    }
                    else if (result == Str(195280))
                    {
                        CheckLoginFrm checkLogin = new CheckLoginFrm();
                        checkLogin.id = this.cboSiteID.Text.Trim();
                        checkLogin.name = this.txtLoginName.Text.Trim();
                        // Same prompt, shown after a rejected code, with vcodeerr set to true.
                        checkLogin.vcodeerr = true;
                        if (checkLogin.ShowDialog(this) == DialogResult.OK)
                        {
                            this.verifyCode = checkLogin.vcode;
                            this.btnLogin.PerformClick();
                        }
                    }
                    else if (result == Str(195296))
                    {
                        MessageBox.Show(this, (string)WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.eVNStFfmmfx());
                    }
                    else
                    {
                        // Any other text, including HTTP error and exception messages from the
                        // worker, is shown unchanged.
                        MessageBox.Show(result);
                    }
                }
                else if (string.Compare(Action, Str(525506)) == 0)
                {
                    if (string.Compare(e.Result.ToString(), Str(12220)) == 0)
                    {
                        // Setting DialogResult closes a modally shown form and reports success to
                        // the code that opened it.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show((string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP());
                    }
                }
                else if (string.Compare(Action, Str(525528)) == 0)
                {
                    if (string.Compare(e.Result.ToString(), Str(12220)) == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show((string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while handling the result are only logged, and the finally block still
                // restores the controls.
                MyDeBug.debug(Str(525748) + ex.ToString());
            }
            finally
            {
                this.EndBusy();
            }
        }

        /// <summary>
        /// Typing a lowercase letter inserts its uppercase form at the caret, replacing any
        /// selection, and Handled stops the original key. Example: typing a inserts A. Other
        /// characters pass through unchanged.
        /// </summary>
        private void cboSiteID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!char.IsLower(e.KeyChar))
            {
                return;
            }
            this.cboSiteID.SelectedText = char.ToUpper(e.KeyChar).ToString();
            e.Handled = true;
        }
    }
}
