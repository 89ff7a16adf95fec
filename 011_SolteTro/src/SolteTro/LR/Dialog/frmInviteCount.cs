/*
 * Shows one row per operator account from the local operator table, with two limit values each,
 * loads those values from the server and posts edits back. One BackgroundWorker runs the HTTP
 * request both for the first load and for each save. The infoMode string goes into the query
 * string to tell the two requests apart. The queryParams["records"] string carries the data both
 * ways: it is built from the list before a save and overwritten from response headers after a
 * successful load. A timer moves the progress bar while the worker runs, and the completion
 * handler acts on the result code: "0" fills the list, and "1" reports success and hands the
 * records to the owning MainForm2.
 */
using CommonlibWin;
using SolteTro;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public class frmInviteCount : Form
    {
        private IContainer components = null;
        private StatusStrip statusBar;
        private ToolStripStatusLabel progressLabel;
        private ToolStripProgressBar progressBar;
        private Button cancel;
        private Button queryExec;
        private ListViewEx infoList;
        private ColumnHeader colSeller;
        private ColumnHeader colBuyer;
        private NumericUpDown minNum;
        private BackgroundWorker LoadDataWorker;
        private Timer progressTimer;
        private ColumnHeader colCompanyName;
        private NumericUpDown maxNum;
        private Button configInfo;
        /// <summary>
        /// Holds only the "records" key. DoWork posts every entry and copies back only response
        /// headers whose names are already keys, so adding a key here both sends it and lets the
        /// response update it.
        /// </summary>
        private Hashtable queryParams;
        private string infoMode;
        /// <summary>
        /// Fractional running total behind the integer bar value, so that small steps such as 0.04
        /// add up instead of being lost to rounding on every tick.
        /// </summary>
        private double progressValue = 0.0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmInviteCount));
            this.statusBar = new StatusStrip();
            this.progressLabel = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.cancel = new Button();
            this.queryExec = new Button();
            this.minNum = new NumericUpDown();
            this.LoadDataWorker = new BackgroundWorker();
            this.progressTimer = new Timer(this.components);
            this.maxNum = new NumericUpDown();
            this.configInfo = new Button();
            this.infoList = new ListViewEx();
            this.colSeller = new ColumnHeader();
            this.colBuyer = new ColumnHeader();
            this.colCompanyName = new ColumnHeader();
            this.statusBar.SuspendLayout();
            ((ISupportInitialize)this.minNum).BeginInit();
            ((ISupportInitialize)this.maxNum).BeginInit();
            base.SuspendLayout();
            this.statusBar.AccessibleDescription = null;
            this.statusBar.AccessibleName = null;
            componentResourceManager.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.BackgroundImage = null;
            this.statusBar.Font = null;
            this.statusBar.Items.AddRange(new ToolStripItem[]
            {
                this.progressLabel,
                this.progressBar
            });
            this.statusBar.Name = "statusBar";
            this.statusBar.SizingGrip = false;
            this.progressLabel.AccessibleDescription = null;
            this.progressLabel.AccessibleName = null;
            componentResourceManager.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.BackgroundImage = null;
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Spring = true;
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            componentResourceManager.ApplyResources(this.progressBar, "toolStripProgressBar1");
            this.progressBar.Name = "toolStripProgressBar1";
            this.cancel.AccessibleDescription = null;
            this.cancel.AccessibleName = null;
            componentResourceManager.ApplyResources(this.cancel, "cancel");
            this.cancel.BackgroundImage = null;
            this.cancel.Font = null;
            this.cancel.Name = "cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            this.queryExec.AccessibleDescription = null;
            this.queryExec.AccessibleName = null;
            componentResourceManager.ApplyResources(this.queryExec, "queryExec");
            this.queryExec.BackgroundImage = null;
            this.queryExec.Font = null;
            this.queryExec.Name = "queryExec";
            this.queryExec.UseVisualStyleBackColor = true;
            this.queryExec.Click += new EventHandler(this.queryExec_Click);
            this.minNum.AccessibleDescription = null;
            this.minNum.AccessibleName = null;
            componentResourceManager.ApplyResources(this.minNum, "minNum");
            this.minNum.Font = null;
            this.minNum.Name = "minNum";
            this.LoadDataWorker.WorkerSupportsCancellation = true;
            this.LoadDataWorker.DoWork += new DoWorkEventHandler(this.LoadDataWorker_DoWork);
            this.LoadDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoadDataWorker_RunWorkerCompleted);
            this.progressTimer.Interval = 400;
            this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
            this.maxNum.AccessibleDescription = null;
            this.maxNum.AccessibleName = null;
            componentResourceManager.ApplyResources(this.maxNum, "maxNum");
            this.maxNum.Font = null;
            this.maxNum.Name = "maxNum";
            this.configInfo.AccessibleDescription = null;
            this.configInfo.AccessibleName = null;
            componentResourceManager.ApplyResources(this.configInfo, "configInfo");
            this.configInfo.BackgroundImage = null;
            this.configInfo.Font = null;
            this.configInfo.Name = "configInfo";
            this.configInfo.UseVisualStyleBackColor = true;
            this.configInfo.Click += new EventHandler(this.configInfo_Click);
            this.infoList.AccessibleDescription = null;
            this.infoList.AccessibleName = null;
            componentResourceManager.ApplyResources(this.infoList, "infoList");
            this.infoList.AllowColumnReorder = true;
            this.infoList.BackgroundImage = null;
            this.infoList.Columns.AddRange(new ColumnHeader[]
            {
                this.colSeller,
                this.colBuyer,
                this.colCompanyName
            });
            this.infoList.DoubleClickActivation = false;
            this.infoList.Font = null;
            this.infoList.FullRowSelect = true;
            this.infoList.GridLines = true;
            this.infoList.MultiSelect = false;
            this.infoList.Name = "infoList";
            this.infoList.UseCompatibleStateImageBehavior = false;
            this.infoList.View = View.Details;
            componentResourceManager.ApplyResources(this.colSeller, "colSeller");
            componentResourceManager.ApplyResources(this.colBuyer, "colBuyer");
            componentResourceManager.ApplyResources(this.colCompanyName, "colCompanyName");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            base.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            base.Controls.Add(this.configInfo);
            base.Controls.Add(this.maxNum);
            base.Controls.Add(this.minNum);
            base.Controls.Add(this.infoList);
            base.Controls.Add(this.cancel);
            base.Controls.Add(this.queryExec);
            base.Controls.Add(this.statusBar);
            this.Font = null;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = null;
            base.MaximizeBox = false;
            base.Name = "queryInvitationDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmInviteCount_Load);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((ISupportInitialize)this.minNum).EndInit();
            ((ISupportInitialize)this.maxNum).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// records starts as "", so the first request posts an empty value, and LoadList skips the
        /// single empty entry that splitting it produces.
        /// </summary>
        public frmInviteCount()
        {
            this.InitializeComponent();
            Font font = (Font)AppConfig.GetDefaultFont();
            this.statusBar.Font = font;
            this.Font = font;
            this.infoList.SubItemClicked += new SubItemEventHandler(this.infoList_SubItemClicked);
            // Overrides the false value set in InitializeComponent.
            this.infoList.DoubleClickActivation = true;
            this.queryParams = new Hashtable();
            this.queryParams.Add("records", "");
        }

        private void frmInviteCount_Load(object sender, EventArgs e)
        {
            this.progressLabel.Text = LiveReception_Tempdata.lr_loading;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            // The first request uses info=stop, while saves use an empty info value.
            this.infoMode = "stop";
            this.progressTimer.Enabled = true;
            this.LoadDataWorker.RunWorkerAsync();
        }

        private void infoList_SubItemClicked(object sender, SubItemEventArgs e)
        {
        }

        /// <summary>
        /// Parses records as comma-separated entries of space-separated tokens "account value1
        /// value2". For example, "bob 5 3,amy 4" gives bob the values 5 and 3, and gives amy 4 and
        /// "-". Entries with fewer than two tokens are skipped.
        /// </summary>
        private void LoadList()
        {
            this.infoList.BeginUpdate();
            if (PublicData.Instance.ods.Operatortb.Rows.Count > 0)
            {
                string[] entries = this.queryParams["records"].ToString().Split(',');
                Hashtable limits = new Hashtable();
                foreach (string entry in entries)
                {
                    string[] parts = entry.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length <= 1)
                    {
                        continue;
                    }
                    if (parts.Length <= 2)
                    {
                        // Hashtable.Add throws on a duplicate key, so an account listed twice ends
                        // LoadList with an exception, which the completion handler's catch logs.
                        limits.Add(HttpUtility.UrlDecode(parts[0]), parts[1]);
                    }
                    else
                    {
                        // Any tokens after the third are ignored.
                        limits.Add(HttpUtility.UrlDecode(parts[0]), parts[1] + "," + parts[2]);
                    }
                }
                // An empty filter returns every row, sorted by id, so the list order follows id
                // rather than the order in records. Accounts that are in records but not in the
                // table are dropped.
                DataRow[] rows = PublicData.Instance.ods.Operatortb.Select("", "id");
                foreach (DataRow row in rows)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.Text = row["account"].ToString();
                    if (limits.ContainsKey(listViewItem.Text))
                    {
                        string[] values = limits[listViewItem.Text].ToString().Split(',');
                        if (values.Length <= 1)
                        {
                            listViewItem.SubItems.Add(values[0]);
                            listViewItem.SubItems.Add("-");
                        }
                        else
                        {
                            listViewItem.SubItems.Add(values[0]);
                            listViewItem.SubItems.Add(values[1]);
                        }
                    }
                    else
                    {
                        listViewItem.SubItems.Add("-");
                        listViewItem.SubItems.Add("-");
                    }
                    this.infoList.Items.Add(listViewItem);
                }
            }
            this.infoList.EndUpdate();
        }

        /// <summary>
        /// DoWork never checks CancellationPending, so this loop waits until the HTTP call returns.
        /// DoEvents keeps the UI thread processing messages so the worker's completion, which is
        /// posted back to this thread, can run and IsBusy can clear.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            if (this.LoadDataWorker.IsBusy)
            {
                this.LoadDataWorker.CancelAsync();
            }
            while (this.LoadDataWorker.IsBusy)
            {
                Application.DoEvents();
            }
            base.Close();
        }

        /// <summary>
        /// Disabling the button and the list prevents a second RunWorkerAsync while the worker is
        /// busy, which would throw, and prevents edits during the save. The completion handler
        /// enables both again.
        /// </summary>
        private void queryExec_Click(object sender, EventArgs e)
        {
            this.queryExec.Enabled = false;
            this.infoList.Enabled = false;
            this.queryParams["records"] = this.BuildInfoList();
            this.progressLabel.Text = LiveReception_Tempdata.lr_query;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.infoMode = "";
            this.progressTimer.Enabled = true;
            this.LoadDataWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the reverse of the format LoadList parses. Only the account is URL-encoded, so
        /// spaces or commas in it can't break the split. For example, the rows bob/5/3 and amy/4/-
        /// give "bob 5 3,amy 4 -", and the "-" placeholders are sent as written. An empty list
        /// gives "".
        /// </summary>
        private string BuildInfoList()
        {
            StringBuilder stringBuilder = new StringBuilder();
            char separator = ' ';
            foreach (ListViewItem listViewItem in this.infoList.Items)
            {
                stringBuilder.Append(HttpUtility.UrlEncode(listViewItem.Text) + separator + listViewItem.SubItems[1].Text + separator + listViewItem.SubItems[2].Text);
                stringBuilder.Append(",");
            }
            return stringBuilder.ToString().TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Runs on a worker thread and reads queryParams and infoMode as the UI thread set them
        /// before RunWorkerAsync. e.Result is always a string: the HTTP error message, the "result"
        /// header, or an exception message.
        /// </summary>
        private void LoadDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                wwHttp wwHttp = new wwHttp();
                wwHttp.PostMode = 2;
                wwHttp.KeepAlive = true;
                wwHttp.AddPostKey("sn", PublicData.Instance.sn);
                foreach (DictionaryEntry dictionaryEntry in this.queryParams)
                {
                    wwHttp.AddPostKey(dictionaryEntry.Key.ToString(), dictionaryEntry.Value.ToString());
                }
                wwHttp.GetUrl(PublicData.Instance.serverurl + "/" + AppConfig.GetSiteFolder() + "/site_" + PublicData.siteid + "/agentInvitation.php?info=" + this.infoMode);
                if (wwHttp.Error)
                {
                    e.Result = wwHttp.ErrorMsg;
                    return;
                }
                string text = wwHttp.Headers["result"];
                // Only a "0" result copies matching headers back, URL-decoded, into queryParams.
                if (text == "0")
                {
                    foreach (string key in wwHttp.Headers.AllKeys)
                    {
                        if (this.queryParams.ContainsKey(key))
                        {
                            this.queryParams[key] = HttpUtility.UrlDecode(wwHttp.Headers[key]);
                        }
                    }
                }
                e.Result = text;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
                MyDeBug.debug("發生錯誤查詢錯誤 = " + ex.ToString());
            }
        }

        /// <summary>
        /// Any result other than "0" or "1", including an HTTP error message from the first load,
        /// shows the save-failure message.
        /// </summary>
        private void LoadDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                this.progressLabel.Text = LiveReception_Msg.lr_querydone;
                this.progressTimer.Enabled = false;
                this.progressBar.Value = 100;
                this.progressValue = 0.0;
                this.progressBar.Visible = false;
                this.queryExec.Enabled = true;
                this.infoList.Enabled = true;
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }
                if (e.Result.ToString() == "0")
                {
                    this.LoadList();
                    return;
                }
                if (e.Result.ToString() == "1")
                {
                    MessageBox.Show(LiveReception_Tempdata.lr_savesuccess);
                    // Needs the dialog to have been shown with a MainForm2 as its owner. Otherwise
                    // the cast throws, and the catch below logs it. The records passed on are the
                    // string that was just posted.
                    MainForm2 mainForm = (MainForm2)base.Owner;
                    mainForm.SetInviteCount(this.queryParams["records"].ToString());
                }
                else
                {
                    MessageBox.Show(LiveReception_Msg.lr_savefail);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("發生錯誤查詢錯誤= " + ex.ToString());
            }
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            this.UpdateProgress();
        }

        /// <summary>
        /// Each tick, every 400 ms, adds a step that shrinks as the bar fills. Thirteen steps of
        /// 5.2 give 67.6, shown as 68. Steps of 1.6 then run to 85, steps of 0.2 to 95, and steps
        /// of 0.04 after that, which move the bar about one point every 25 ticks. The bar reaches
        /// 100 in practice only when the completion handler sets it.
        /// </summary>
        private void UpdateProgress()
        {
            if (this.progressBar.Value < 65)
            {
                this.progressValue += 5.2;
            }
            else if (this.progressBar.Value < 85)
            {
                this.progressValue += 1.6;
            }
            else if (this.progressBar.Value < 95)
            {
                this.progressValue += 0.2;
            }
            else if (this.progressBar.Value < 100)
            {
                this.progressValue += 0.04;
            }
            else
            {
                return;
            }
            if (this.progressValue <= 100.0)
            {
                this.progressBar.Value = Convert.ToInt32(this.progressValue);
            }
        }

        private void configInfo_Click(object sender, EventArgs e)
        {
            if (this.infoList.SelectedItems.Count == 0)
            {
                MessageBox.Show(CommonMsg.SelectItemFirst);
                return;
            }
            frmInviteCountSet frmInviteCountSet = new frmInviteCountSet();
            // The row index is read before the sub-dialog opens, so the same row is updated
            // afterwards. Edits change only the list, and nothing is sent until the query button
            // is clicked.
            int index = this.infoList.FocusedItem.Index;
            string yqmax = this.infoList.FocusedItem.SubItems[1].Text.ToString();
            string dhmax = this.infoList.FocusedItem.SubItems[2].Text.ToString();
            frmInviteCountSet.yqmax = yqmax;
            frmInviteCountSet.dhmax = dhmax;
            if (frmInviteCountSet.ShowDialog(this) == DialogResult.OK)
            {
                yqmax = frmInviteCountSet.yqmax;
                dhmax = frmInviteCountSet.dhmax;
                this.infoList.Items[index].SubItems[1].Text = yqmax;
                this.infoList.Items[index].SubItems[2].Text = dhmax;
            }
            // Puts focus back on the list and keeps the selected row highlighted after the
            // sub-dialog closes.
            this.infoList.Select();
            this.infoList.HideSelection = false;
        }
    }
}
