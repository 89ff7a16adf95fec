/*
 * A dialog for adding or editing one IP range record: a start and end address, two "from" texts
 * and a language chosen from a combo box. Clicking submit runs the validations in btnSubmit_Click.
 * When IPSubmit is false the dialog just returns OK, and the caller reads the values through the
 * public properties. When it is true, the values are packed into an object array and handed to the
 * background worker. The worker posts them, compressed, to the server's ipmanage.aspx page, then
 * writes the server's id and tick into local storage through IPManageData. RunWorkerCompleted then
 * closes the form or shows an error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using Zoos_Http;

namespace SolteTro.LR.IPManager
{
    public partial class frmIPRecord : Form
    {
        private IContainer components;
        private Button cancelbtn;
        private Button okbtn;
        private Label iplabel;
        private TextBox iptb;
        private TextBox iptb2;
        private Label ipfromlabel;
        private TextBox ipfromtb;
        private Label ipfromlabel2;
        private TextBox ipfromtb2;
        private Label ipdec;
        private Label l1;
        private ComboBox cblng;
        private Label l2;
        private Label l;
        private Label l0;
        private BackgroundWorker bgWorker;
        private Label lbwait;
        /// <summary>
        /// Checked in DoWork just before each request is sent, and set back to false in
        /// RunWorkerCompleted when the worker reports "cancel".
        /// </summary>
        public bool Cancel;
        /// <summary>
        /// Chooses the request branch in DoWork; btnSubmit_Click sets it to "addip" or "editip"
        /// before starting the worker.
        /// </summary>
        public string act;
        /// <summary>
        /// When false, submit only validates and sets DialogResult; when true, it also saves
        /// through the server and changes the window title on load.
        /// </summary>
        public bool IPSubmit;

        /// <summary>
        /// Zero means a new record; any other value is the id of the record being edited, passed to
        /// the duplicate check and the edit request.
        /// </summary>
        private int recordID;
        public int RecordID
        {
            get
            {
                return recordID;
            }
            set
            {
                recordID = value;
            }
        }
        private string selLng;
        /// <summary>
        /// Reads the combo box's current selection directly, so the selLng field only records the
        /// last value set.
        /// </summary>
        public string SelLng
        {
            get
            {
                return cblng.SelectedValue.ToString();
            }
            set
            {
                cblng.SelectedValue = value;
                selLng = value;
            }
        }
        private string ip3;
        /// <summary>
        /// The getter reads the trimmed text box rather than the backing field, so edits in the
        /// dialog are always returned; the same holds for IP4, ipfrom1 and ipfrom2.
        /// </summary>
        public string IP3
        {
            get { return iptb.Text.Trim(); }
            set { iptb.Text = value; ip3 = value; }
        }
        private string ip4;
        public string IP4
        {
            get { return iptb2.Text.Trim(); }
            set { iptb2.Text = value; ip4 = value; }
        }
        private string ipFrom1;
        public string ipfrom1
        {
            get { return ipfromtb.Text.Trim(); }
            set { ipfromtb.Text = value; ipFrom1 = value; }
        }
        private string ipFrom2;
        public string ipfrom2
        {
            get { return ipfromtb2.Text.Trim(); }
            set { ipfromtb2.Text = value; ipFrom2 = value; }
        }
        /// <summary>
        /// Initializes fields before InitializeComponent, then binds the language combo to the
        /// shared language table and preselects the language from the user settings.
        /// </summary>
        public frmIPRecord()
        {
            components = null;
            Cancel = false;
            act = string.Empty;
            IPSubmit = false;
            selLng = string.Empty;
            ip3 = string.Empty;
            ip4 = string.Empty;
            ipFrom1 = string.Empty;
            ipFrom2 = string.Empty;

            InitializeComponent();
            this.Font = GlobalsPub.GetDefaultFont();
            cblng.DataSource = PublicData.Instance.LngTb;
            cblng.DisplayMember = "lngname";
            cblng.ValueMember = "lngtype";

            // Finds the row index whose lngtype matches the configured language. With no match num
            // ends equal to the row count, e.g. 3 for three rows, so the check below skips the
            // selection.
            int num = 0;
            foreach (DataRow rd in PublicData.Instance.LngTb.Rows)
            {
                if (rd["lngtype"].ToString() == GlobalsPub.GetLngType(Properties.Settings.Default.lng))
                {
                    break;
                }
                num++;
            }
            if (num < cblng.Items.Count)
            {
                cblng.SelectedIndex = num;
            }
        }
        private void frmIPRecord_Load(object sender, EventArgs e)
        {
            lbwait.Visible = false;
            // Without IPSubmit the designer title from resources is kept.
            if (!this.IPSubmit) return;
            this.Text = RecordID == 0 ? SystemString.AddIPRecord() : SystemString.EditIPRecord();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmIPRecord));
            this.cancelbtn = new Button();
            this.okbtn = new Button();
            this.iplabel = new Label();
            this.iptb = new TextBox();
            this.iptb2 = new TextBox();
            this.ipfromlabel = new Label();
            this.ipfromtb = new TextBox();
            this.ipfromlabel2 = new Label();
            this.ipfromtb2 = new TextBox();
            this.ipdec = new Label();
            this.l1 = new Label();
            this.cblng = new ComboBox();
            this.l2 = new Label();
            this.l = new Label();
            this.l0 = new Label();
            this.bgWorker = new BackgroundWorker();
            this.lbwait = new Label();
            base.SuspendLayout();
            resources.ApplyResources(this.cancelbtn, "cancelbtn");
            this.cancelbtn.Name = "cancelbtn";
            this.cancelbtn.UseVisualStyleBackColor = true;
            this.cancelbtn.Click += new EventHandler(btnSubmit_Click);
            resources.ApplyResources(this.okbtn, "okbtn");
            this.okbtn.Name = "okbtn";
            this.okbtn.UseVisualStyleBackColor = true;
            this.okbtn.Click += new EventHandler(btnClose_Click);
            resources.ApplyResources(this.iplabel, "iplabel");
            this.iplabel.Name = "iplabel";
            resources.ApplyResources(this.iptb, "iptb");
            this.iptb.Name = "iptb";
            this.iptb.Validating += new CancelEventHandler(iptb_Validating);
            resources.ApplyResources(this.iptb2, "iptb2");
            this.iptb2.Name = "iptb2";
            resources.ApplyResources(this.ipfromlabel, "ipfromlabel");
            this.ipfromlabel.Name = "ipfromlabel";
            resources.ApplyResources(this.ipfromtb, "ipfromtb");
            this.ipfromtb.Name = "ipfromtb";
            resources.ApplyResources(this.ipfromlabel2, "ipfromlabel2");
            this.ipfromlabel2.Name = "ipfromlabel2";
            resources.ApplyResources(this.ipfromtb2, "ipfromtb2");
            this.ipfromtb2.Name = "ipfromtb2";
            resources.ApplyResources(this.ipdec, "ipdec");
            this.ipdec.Name = "ipdec";
            resources.ApplyResources(this.l1, "l1");
            this.l1.Name = "l1";
            this.cblng.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cblng.FormattingEnabled = true;
            resources.ApplyResources(this.cblng, "cblng");
            this.cblng.Name = "cblng";
            this.l2.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.l2, "l2");
            this.l2.Name = "l2";
            resources.ApplyResources(this.l, "l");
            this.l.ForeColor = Color.Red;
            this.l.Name = "l";
            resources.ApplyResources(this.l0, "l0");
            this.l0.ForeColor = Color.Red;
            this.l0.Name = "l0";
            this.bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            resources.ApplyResources(this.lbwait, "lbwait");
            this.lbwait.Name = "lbwait";
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.lbwait);
            base.Controls.Add(this.l0);
            base.Controls.Add(this.l);
            base.Controls.Add(this.l2);
            base.Controls.Add(this.cblng);
            base.Controls.Add(this.l1);
            base.Controls.Add(this.ipfromtb2);
            base.Controls.Add(this.ipdec);
            base.Controls.Add(this.ipfromtb);
            base.Controls.Add(this.ipfromlabel2);
            base.Controls.Add(this.iptb2);
            base.Controls.Add(this.ipfromlabel);
            base.Controls.Add(this.iptb);
            base.Controls.Add(this.iplabel);
            base.Controls.Add(this.okbtn);
            base.Controls.Add(this.cancelbtn);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmIPRecord";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(frmIPRecord_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        private void iptb_Validating(object sender, CancelEventArgs e)
        {
            if (!CheckData.IsValidIP(iptb.Text.Trim()))
            {
                return;
            }
            if (!string.IsNullOrEmpty(iptb2.Text.Trim()))
            {
                return;
            }
            iptb2.Text = iptb.Text.Trim();
        }
        /// <summary>
        /// Validations run in this order and stop at the first failure: both addresses present and
        /// valid, same network prefix, start not after end, first "from" text present, no overlap
        /// with an existing range, then no '|' in either "from" text.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // A second click while a request is running is ignored.
            if (this.bgWorker.IsBusy) return;

            if (string.IsNullOrEmpty(iptb.Text.Trim()))
            {
                iptb.Focus();
                return;
            }
            if (!CheckData.IsValidIP(iptb.Text.Trim()))
            {
                MessageBox.Show(SystemString.InvalidIP());
                return;
            }
            if (string.IsNullOrEmpty(iptb2.Text.Trim()))
            {
                iptb2.Focus();
                return;
            }
            if (!CheckData.IsValidIP(iptb2.Text.Trim()))
            {
                MessageBox.Show(SystemString.InvalidIP());
                return;
            }

            string segment1 = iptb.Text.Trim().Substring(0, iptb.Text.Trim().LastIndexOf('.'));
            string segment2 = iptb2.Text.Trim().Substring(0, iptb2.Text.Trim().LastIndexOf('.'));
            if (string.Compare(segment1, segment2) != 0)
            {
                MessageBox.Show(SystemString.IPSegmentDiffer());
                iptb.Focus();
                return;
            }

            long ipStart = CheckData.IpToInt(iptb.Text.Trim());
            long ipEnd = CheckData.IpToInt(iptb2.Text.Trim());
            if (ipStart > ipEnd)
            {
                MessageBox.Show(SystemString.IPRangeInvalid());
                iptb.Focus();
                return;
            }

            if (string.IsNullOrEmpty(ipfromtb.Text.Trim()))
            {
                MessageBox.Show(SystemString.IPFromEmpty());
                ipfromtb.Focus();
                return;
            }

            string existInfo = string.Empty;
            // existInfo is filled by CheckExist with details of the clashing record and shown in
            // the message; RecordID and the language are passed along with the two addresses.
            if (IPManageData.CheckExist(iptb.Text.Trim(), iptb2.Text.Trim(), RecordID, SelLng, ref existInfo))
            {
                MessageBox.Show(string.Format(SystemString.IPRangeExists(), existInfo));
                return;
            }

            int index = ipfromtb.Text.IndexOfAny(new char[] { '|' });
            if (index > -1)
            {
                // The "{char}" placeholder in the tip is replaced by the offending character.
                MessageBox.Show(this, SystemString.InvalidCharTip().Replace("{char}", ipfromtb.Text[index].ToString()));
                ipfromtb.Focus();
                return;
            }
            index = ipfromtb2.Text.IndexOfAny(new char[] { '|' });
            if (index > -1)
            {
                MessageBox.Show(this, SystemString.InvalidCharTip().Replace("{char}", ipfromtb2.Text[index].ToString()));
                ipfromtb2.Focus();
                return;
            }

            // Local mode: the caller handles saving using the properties.
            if (!this.IPSubmit)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            lbwait.Visible = true;
            // The argument arrays differ: add sends start, end, from1, from2 and language; edit
            // sends the id first and a fixed state of 0 before the language. DoWork reads them by
            // these positions.
            if (RecordID == 0)
            {
                act = "addip";
                this.bgWorker.RunWorkerAsync(new object[] { IP3, IP4, ipfrom1, ipfrom2, SelLng });
            }
            else
            {
                act = "editip";
                this.bgWorker.RunWorkerAsync(new object[] { RecordID, IP3, IP4, ipfrom1, ipfrom2, 0, SelLng });
            }
        }
        /// <summary>
        /// In server mode the form simply closes; otherwise it returns Cancel to the caller.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.IPSubmit)
            {
                this.Close();
            }
            else
                this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Builds one POST with site id, serial number and act, plus an act-specific payload. It
        /// sends it with up to three attempts and reports the outcome in e.Result as an object
        /// array whose first element is "0", "-1", "cancel" or a server status.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            StreamReader reader = null;
            try
            {
                object[] values = (object[])e.Argument;
                wwHttp http = new wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                // Counts failed attempts. After the third failure ("retry" reaches 3) the loop
                // ends with "-1" and the HTTP error message.
                int retry = 0;
                while (true)
                {
                    // On each retry an extra "f" key with an empty value is posted ahead of the
                    // usual keys.
                    if (retry > 0) http.AddPostKey("f", "");

                    http.AddPostKey("siteid", PublicData.siteid);
                    http.AddPostKey("sn", PublicData.Instance.sn);
                    http.AddPostKey("act", act);
                    if (act == "getmaxtick")
                    {
                        long maxTick = IPManageData.GetMaxTicks();
                        http.AddPostKey("maxtick", maxTick.ToString());
                    }
                    else if (act == "addip")
                    {
                        // The payload is one space-separated line: start and end as integers, then
                        // the URL-encoded from1, from2 and language. It is compressed and posted
                        // as the "ipfile" upload. URL encoding keeps spaces in the texts from
                        // splitting fields.
                        MemoryStream org = new MemoryStream();
                        StreamWriter sw = new StreamWriter(org);
                        char separator = ' ';
                        string line = CheckData.IpToInt(values[0].ToString()).ToString();
                        line = line + separator + CheckData.IpToInt(values[1].ToString()).ToString();
                        line = line + separator + HttpUtility.UrlEncode(values[2].ToString());
                        line = line + separator + HttpUtility.UrlEncode(values[3].ToString());
                        line = line + separator + HttpUtility.UrlEncode(values[4].ToString());
                        sw.WriteLine(line);
                        sw.Flush();
                        MemoryStream dest = new MemoryStream();
                        ZipClass.CompressStream(org, dest);
                        http.AddPostZipFile("ipfile", dest);
                    }
                    else if (act == "editip")
                    {
                        // Edit line layout: id, start integer, end integer, encoded from1, encoded
                        // from2, state, language. The language is written without encoding here.
                        MemoryStream org = new MemoryStream();
                        StreamWriter sw = new StreamWriter(org);
                        char separator = ' ';
                        string line = CheckData.Check_Int(values[0].ToString()).ToString();
                        line = line + separator + CheckData.IpToInt(values[1].ToString()).ToString();
                        line = line + separator + CheckData.IpToInt(values[2].ToString()).ToString();
                        line = line + separator + HttpUtility.UrlEncode(values[3].ToString());
                        line = line + separator + HttpUtility.UrlEncode(values[4].ToString());
                        line = line + separator + values[5].ToString();
                        line = line + separator + values[6].ToString();
                        sw.WriteLine(line);
                        sw.Flush();
                        MemoryStream dest = new MemoryStream();
                        ZipClass.CompressStream(org, dest);
                        http.AddPostZipFile("ipfile", dest);
                    }
                    else if (act == "setiplist")
                    {
                        http.AddPostKey("id", values[0].ToString());
                        http.AddPostKey("iplist", values[1].ToString());
                    }

                    // Cancellation is checked before every attempt, so a request already sent is
                    // never aborted by these flags.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Cancel)
                    {
                        e.Result = new object[] { "cancel" };
                        return;
                    }

                    string url = PublicData.Instance.serverurl + "/ipmanage.aspx";
                    reader = http.GetUrlStream(url + GlobalsPub.GetUrlParams());

                    // A failed request goes back to the top of the loop and rebuilds the post keys
                    // before sending again.
                    if (http.Error)
                    {
                        retry++;
                        if (retry < 3)
                        {
                            continue;
                        }
                        e.Result = new object[] { "-1", http.ErrorMsg };
                        return;
                    }
                    break;
                }

                // The status response header is checked before the body; for add and edit, any
                // "-1" inside it fails the operation.
                string status = http.Headers["status"];

                // For add and edit the body is read only when the reported content length is
                // positive; lines have the form "key|urlencoded value".
                if (act != "getmaxtick")
                {
                    Hashtable htth = new Hashtable();

                    long length = http.WebResponse.ContentLength;

                    if ((reader != null) && (length > 0))
                    {
                        char separator = '|';
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            string[] la_results = line.Split(new char[] { separator });

                            if (la_results.Length >= 2)
                            {
                                // Only the first value of a repeated key is kept.
                                if (!htth.Contains(la_results[0]))
                                {
                                    htth.Add(la_results[0], HttpUtility.UrlDecode(la_results[1]));
                                }
                            }
                        }
                    }

                    if (act == "addip")
                    {
                        if ((!string.IsNullOrEmpty(status)) && status.IndexOf("-1") > -1)
                        {
                            e.Result = new object[] { "-1" };
                            return;
                        }

                        // For an add, the body's status is the new record's server id, or "-1" on
                        // failure. The id and the returned tick are stored locally together with
                        // the submitted values and the login name.
                        status = htth["status"] as string;
                        if (status == "-1")
                        {
                            e.Result = new object[] { "-1" };
                            return;
                        }
                        int tempid = CheckData.Check_Int(status);
                        long lm2 = CheckData.Check_Long(htth["tick"]);

                        if (IPManageData.AddRecord(tempid, values[0].ToString(), values[1].ToString(), values[2].ToString(), values[3].ToString(), lm2, values[4].ToString(), Properties.Settings.Default.loginname))
                        {
                            e.Result = new object[] { "0", values[0], values[1], values[2], values[3], values[4], lm2, tempid };
                            // Reloads the local IP list after a successful local write, so other
                            // readers see the new range.
                            IPManageData.Instance.LoadLocalIP();
                        }
                        else
                        {
                            e.Result = new object[] { "-1" };
                        }
                        return;
                    }
                    if (act == "editip")
                    {
                        if ((!string.IsNullOrEmpty(status)) && status.IndexOf("-1") > -1)
                        {
                            e.Result = new object[] { "-1" };
                            return;
                        }

                        status = htth["status"] as string;
                        if (status == "-1")
                        {
                            e.Result = new object[] { "-1" };
                            return;
                        }
                        // An edit succeeds only on an exact "0" status; any other value gives "-1"
                        // without touching the local record.
                        if (status == "0")
                        {
                            long lm2 = CheckData.Check_Long(htth["tick"]);
                            int idi = CheckData.Check_Int(values[0]);

                            string ipv1t = values[1].ToString();
                            string ipv2t = values[2].ToString();
                            string ip3t = values[3].ToString();
                            string ip4t = values[4].ToString();
                            int statet = CheckData.Check_Int(values[5]);
                            string lngt = values[6].ToString();
                            if (IPManageData.EditRecord(idi, ipv1t, ipv2t, ip3t, ip4t, lm2, statet, lngt, Properties.Settings.Default.loginname))
                            {
                                e.Result = new object[] { "0", values[0], values[1], values[2], values[3], values[4], statet, lm2, lngt };
                                IPManageData.Instance.LoadLocalIP();
                            }
                            else
                            {
                                e.Result = new object[] { "-1" };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "-1" };
                        }
                        return;
                    }

                    return;
                }

                // When act is "getmaxtick" only the header status is returned, as the first
                // element.
                if (string.IsNullOrEmpty(status))
                {
                    e.Result = new object[] { "-1", "empty status" };
                    return;
                }
                e.Result = new object[] { status, "-1" };
            }
            catch (Exception x)
            {
                e.Result = new object[] { "-1", x.Message };
                MyDeBug.debug("frmIPRecord DoWork:" + x.ToString());
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the loop.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. Cancelled or faulted runs are ignored, and so are exceptions
        /// thrown while handling the result, which are only logged.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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

                object[] results = (object[])e.Result;

                // Any first element ending in "-1" counts as failure, which covers both the
                // worker's own "-1" and server statuses with that suffix.
                if (results[0].ToString().EndsWith("-1"))
                {
                    MessageBox.Show(ErrorString.OperationFailed());
                    return;
                }

                // A successful add or edit closes the form.
                if (results[0].ToString() == "0")
                {
                    this.Close();
                    return;
                }

                // Resets the flag so that a later submit is not cancelled again.
                if (results[0].ToString() == "cancel")
                {
                    Cancel = false;
                    return;
                }

                // Any other status is shown to the user as it was received.
                MessageBox.Show(results[0].ToString());
            }
            catch (Exception x)
            {
                MyDeBug.debug("frmIPRecord Completed:" + x.ToString());
            }
        }
    }
}
