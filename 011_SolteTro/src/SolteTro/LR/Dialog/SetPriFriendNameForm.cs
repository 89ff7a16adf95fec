/*
 * A dialog that loads, edits and saves one name string per language for the logged-in user,
 * sending wwHttp requests from a BackgroundWorker. The constructor fills a Hashtable with one
 * empty entry per language code from PublicData.Instance.LngTb, then starts the worker with the
 * input controls disabled. The worker posts fields to the server and copies matching response
 * headers back into that table, and the completion handler turns the controls back on. The combo
 * box picks which entry the text box shows, and leaving the text box writes it back. A timer moves
 * a progress bar that is not tied to real transfer progress.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// SolteTro.LR.Dialog.SetPriFriendNameForm:微信朋友昵称设置窗体
    /// </summary>
    public partial class SetFriendNameFrm : Form
    {
        private IContainer components = null;
        private Label label2;
        private ComboBox comboBox1;
        private Label label1;
        private Label label3;
        public TextBox textBox1;
        private Label label4;
        private Button m的_btn_close;
        private Button m的_btn_save;
        private StatusStrip statusStrip3;
        private ToolStripStatusLabel m的_lb_OperateInfo;
        private ToolStripProgressBar progressBar1;
        private BackgroundWorker m的_bgworker_savecfg;
        private Timer progressTimer;
        /// <summary>
        /// Keys are built as GetText(192940) + encoded login name + GetText(475476) + language
        /// code. DoWork reads and writes this table on a worker thread, and the input controls stay
        /// disabled while it runs.
        /// </summary>
        private Hashtable nameTable;
        /// <summary>
        /// Set before each RunWorkerAsync call. DoWork uses it to pick the request, and the
        /// completion handler uses it to decide whether to re-enable the controls.
        /// </summary>
        private string actionKind;
        private string loginName;
        /// <summary>
        /// Holds the fractional value behind progressBar1, which only takes integers. Steps of 0.2
        /// or 0.04 must build up here before Convert.ToInt32 rounds them into a visible change.
        /// </summary>
        private double progressValue = 0.0;

        public SetFriendNameFrm()
        {
            this.InitializeComponent();
            Font font = CommonTools.GetDefaultFont();
            this.statusStrip3.Font = font;
            this.Font = font;
            CommonTools.SetTextBoxStyle(this.textBox1);
            this.comboBox1.DataSource = PublicData.Instance.LngTb;
            // The ValueMember column set below also supplies the language code in every loop over
            // LngTb rows.
            this.comboBox1.DisplayMember = GetText(20844);
            this.comboBox1.ValueMember = GetText(17804);
            // Encoded once here because the name becomes part of every table key. Those keys are
            // posted as field names and matched against response header names.
            this.loginName = HttpUtility.UrlEncode(Settings.Default.loginname);
            this.nameTable = new Hashtable();
            string lang = "";
            foreach (DataRow dataRow in PublicData.Instance.LngTb.Rows)
            {
                lang = dataRow[GetText(17804)].ToString();
                // Rows whose code equals GetText(238820) get no entry. The same filter is repeated
                // wherever the table is walked by language.
                if (lang != GetText(238820))
                {
                    // Hashtable.Add throws ArgumentException on a duplicate key, so each language
                    // code may appear only once in LngTb.
                    this.nameTable.Add(GetText(192940) + this.loginName + GetText(475476) + lang, "");
                }
            }
            // The controls stay off until RunWorkerCompleted handles a success result from this
            // initial load.
            this.m的_btn_save.Enabled = false;
            this.textBox1.Enabled = false;
            this.comboBox1.Enabled = false;
            this.label1.Enabled = false;
            this.label4.Enabled = false;
            this.label2.Enabled = false;
            this.label3.Enabled = false;
            this.m的_lb_OperateInfo.Text = LngMsg.Loading();
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            this.actionKind = GetText(18556);
            this.progressTimer.Enabled = true;
            this.m的_bgworker_savecfg.RunWorkerAsync();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFriendNameFrm));
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m的_btn_close = new System.Windows.Forms.Button();
            this.m的_btn_save = new System.Windows.Forms.Button();
            this.statusStrip3 = new System.Windows.Forms.StatusStrip();
            this.m的_lb_OperateInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.m的_bgworker_savecfg = new System.ComponentModel.BackgroundWorker();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip3.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Name = "label3";
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Validated += new System.EventHandler(this.textBox1_Validated);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.m的_btn_close, "m的_btn_close");
            this.m的_btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m的_btn_close.Name = "m的_btn_close";
            this.m的_btn_close.UseVisualStyleBackColor = true;
            this.m的_btn_close.Click += new System.EventHandler(this.m的_btn_close_Click);
            resources.ApplyResources(this.m的_btn_save, "m的_btn_save");
            this.m的_btn_save.Name = "m的_btn_save";
            this.m的_btn_save.UseVisualStyleBackColor = true;
            this.m的_btn_save.Click += new System.EventHandler(this.m的_btn_save_Click);
            this.statusStrip3.Items.AddRange(new ToolStripItem[]
            {
                this.m的_lb_OperateInfo,
                this.progressBar1
            });
            resources.ApplyResources(this.statusStrip3, "statusStrip3");
            this.statusStrip3.Name = "statusStrip3";
            this.statusStrip3.SizingGrip = false;
            this.m的_lb_OperateInfo.Name = "m的_lb_OperateInfo";
            resources.ApplyResources(this.m的_lb_OperateInfo, "m的_lb_OperateInfo");
            this.m的_lb_OperateInfo.Spring = true;
            this.progressBar1.Name = "progressBar1";
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.m的_bgworker_savecfg.WorkerSupportsCancellation = true;
            this.m的_bgworker_savecfg.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m的_bgworker_savecfg_DoWork);
            this.m的_bgworker_savecfg.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m的_bgworker_savecfg_RunWorkerCompleted);
            this.progressTimer.Interval = 400;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            this.AcceptButton = this.m的_btn_save;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m的_btn_close);
            this.Controls.Add(this.m的_btn_save);
            this.Controls.Add(this.statusStrip3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.MaximizeBox = false;
            this.Name = "SetPriFriendNameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.statusStrip3.ResumeLayout(false);
            this.statusStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Looks up a StringTable entry by numeric id and casts it to string.
        /// </summary>
        private static string GetText(int id)
        {
            return (string)StringTable.Get(id);
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            this.StepProgress();
        }

        /// <summary>
        /// The step shrinks as the bar fills, so it never stalls completely. From 0 at 5.2 per 400
        /// ms tick, twelve ticks give 62.4 (bar 62) and the thirteenth gives 67.6 (bar 68). After
        /// that the step drops to 1.6, then 0.2, then 0.04.
        /// </summary>
        private void StepProgress()
        {
            if (this.progressBar1.Value < 65)
            {
                this.progressValue += 5.2;
            }
            else if (this.progressBar1.Value < 85)
            {
                this.progressValue += 1.6;
            }
            else if (this.progressBar1.Value < 95)
            {
                this.progressValue += 0.2;
            }
            else if (this.progressBar1.Value < 100)
            {
                this.progressValue += 0.04;
            }
            else
            {
                return;
            }
            // Values above 100.0 are never written, so the bar stays within 0–100.
            if (this.progressValue <= 100.0)
            {
                this.progressBar1.Value = Convert.ToInt32(this.progressValue);
            }
        }

        private void ShowFriendName()
        {
            // SelectedValue can be null while the combo box is still data-binding, before any item
            // is selected.
            if (this.comboBox1.SelectedValue != null && this.nameTable != null)
            {
                this.textBox1.Text = this.nameTable[GetText(192940) + this.loginName + GetText(475476) + this.comboBox1.SelectedValue].ToString();
            }
        }

        /// <summary>
        /// Runs on a worker thread. It leaves in e.Result either a string (a server status or an
        /// error message) or a string[] of actionKind and array[1], and RunWorkerCompleted branches
        /// on which it gets.
        /// </summary>
        private void m的_bgworker_savecfg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                wwHttp http = new wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                // Every request carries the sn field, whatever the action kind.
                http.AddPostKey(GetText(18568), PublicData.Instance.sn);
                string[] array = (string[])e.Argument;
                // There are three request shapes: a file upload, a save that posts one field per
                // language, and a fallback that posts every table entry. The initial load uses the
                // fallback.
                if (this.actionKind == GetText(30040))
                {
                    if (!http.AddPostFile(GetText(20732), array[0]))
                    {
                        e.Result = http.ErrorMsg;
                        return;
                    }
                    // The URL embeds the current tick count, the site id, the login name and
                    // array[1].
                    http.GetUrl(PublicData.Instance.serverurl + GetText(171798) + CommonTools.GetClientTag() + GetText(171832) + DateTime.Now.Ticks.ToString() + GetText(18638) + PublicData.siteid + GetText(171854) + Settings.Default.loginname + GetText(74808) + array[1]);
                }
                else
                {
                    if (this.actionKind == GetText(25884))
                    {
                        string lang = "";
                        foreach (DataRow dataRow in PublicData.Instance.LngTb.Rows)
                        {
                            lang = dataRow[GetText(17804)].ToString();
                            if (lang != GetText(238820))
                            {
                                http.AddPostKey(GetText(192940) + this.loginName + GetText(475476) + lang, this.nameTable[GetText(192940) + this.loginName + GetText(475476) + lang].ToString());
                            }
                        }
                    }
                    else
                    {
                        // On the initial load every value is still the empty string set by the
                        // constructor, so only the key names carry information.
                        foreach (DictionaryEntry entry in this.nameTable)
                        {
                            http.AddPostKey(entry.Key.ToString(), entry.Value.ToString());
                        }
                    }
                    // The save and the fallback share one endpoint and send actionKind in the
                    // query string.
                    http.GetUrl(PublicData.Instance.serverurl + GetText(74338) + CommonTools.GetClientTag() + GetText(24330) + PublicData.siteid + GetText(18658) + this.actionKind);
                }
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                // The server's status is read from a response header, not from the body.
                string result = http.Headers[GetText(18746)];
                if (result == GetText(18752))
                {
                    // Each header whose name matches a table key overwrites that entry,
                    // URL-decoded. Headers with other names are ignored, and keys the server omits
                    // keep their values.
                    foreach (string key in http.Headers.AllKeys)
                    {
                        if (this.nameTable.ContainsKey(key))
                        {
                            this.nameTable[key] = HttpUtility.UrlDecode(http.Headers[key]);
                        }
                    }
                }
                else if (result == GetText(20822))
                {
                    // RunWorkerCompleted skips string[] results in its last branch, so this
                    // outcome shows nothing to the user.
                    e.Result = new string[]
                    {
                        this.actionKind,
                        array[1]
                    };
                    return;
                }
                e.Result = result;
            }
            catch (Exception ex)
            {
                // The exception message is stored as the result, so RunWorkerCompleted sees
                // e.Error as null and handles it as an ordinary string.
                e.Result = ex.Message;
                MyDeBug.debug(GetText(475504) + ex.ToString());
            }
        }

        private void m的_bgworker_savecfg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                // The progress UI is reset whatever the outcome. progressValue returns to zero so
                // the next run starts from an empty bar.
                this.m的_lb_OperateInfo.Text = LngTip.Done();
                this.progressTimer.Enabled = false;
                this.progressBar1.Value = 100;
                this.progressValue = 0.0;
                this.progressBar1.Visible = false;
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    return;
                }
                if (e.Result.ToString() == GetText(18752))
                {
                    string lang = "";
                    foreach (DataRow dataRow in PublicData.Instance.LngTb.Rows)
                    {
                        lang = dataRow[GetText(17804)].ToString();
                        if (lang != GetText(238820))
                        {
                            this.nameTable[GetText(192940) + this.loginName + GetText(475476) + lang] = this.nameTable[GetText(192940) + this.loginName + GetText(475476) + lang];
                        }
                    }
                    this.ShowFriendName();
                    this.m的_btn_save.Enabled = true;
                    this.textBox1.Enabled = true;
                    this.comboBox1.Enabled = true;
                    this.label1.Enabled = true;
                    this.label4.Enabled = true;
                    this.label2.Enabled = true;
                    this.label3.Enabled = true;
                }
                else if (e.Result.ToString() == GetText(12220))
                {
                    // This status re-enables editing, so the user can retry after the failure
                    // message.
                    this.m的_btn_save.Enabled = true;
                    this.textBox1.Enabled = true;
                    this.comboBox1.Enabled = true;
                    this.label1.Enabled = true;
                    this.label4.Enabled = true;
                    this.label2.Enabled = true;
                    this.label3.Enabled = true;
                    MessageBox.Show(LngMsg.SaveFailed());
                }
                else if (e.Result.GetType() != typeof(string[]))
                {
                    // After any other string result, editing is re-enabled only if a save was
                    // running. A failed initial load leaves the controls disabled.
                    if (this.actionKind == GetText(25884))
                    {
                        this.m的_btn_save.Enabled = true;
                        this.textBox1.Enabled = true;
                        this.comboBox1.Enabled = true;
                        this.label1.Enabled = true;
                        this.label4.Enabled = true;
                        this.label2.Enabled = true;
                        this.label3.Enabled = true;
                    }
                    MyDeBug.debug(e.Result as string);
                    MessageBox.Show(LngTip.SaveResult());
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(GetText(475600) + ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same sequence as the constructor's load, but selects the save action kind.
        /// </summary>
        private void m的_btn_save_Click(object sender, EventArgs e)
        {
            this.m的_btn_save.Enabled = false;
            this.textBox1.Enabled = false;
            this.comboBox1.Enabled = false;
            this.label1.Enabled = false;
            this.label4.Enabled = false;
            this.label2.Enabled = false;
            this.label3.Enabled = false;
            this.m的_lb_OperateInfo.Text = LngMsg.Saving();
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            this.actionKind = GetText(25884);
            this.progressTimer.Enabled = true;
            this.m的_bgworker_savecfg.RunWorkerAsync();
        }

        /// <summary>
        /// Clears the text box and every language entry. The server only sees the change on the
        /// next save.
        /// </summary>
        private void ClearFriendNames(object sender, EventArgs e)
        {
            this.textBox1.Text = "";
            string lang = "";
            foreach (DataRow dataRow in PublicData.Instance.LngTb.Rows)
            {
                lang = dataRow[GetText(17804)].ToString();
                if (lang != GetText(238820))
                {
                    this.nameTable[GetText(192940) + this.loginName + GetText(475476) + lang] = "";
                }
            }
        }

        private void m的_btn_close_Click(object sender, EventArgs e)
        {
            if (this.m的_bgworker_savecfg.IsBusy)
            {
                this.m的_bgworker_savecfg.CancelAsync();
            }
            // IsBusy turns false only when the completion callback runs on this UI thread.
            // DoEvents keeps messages pumping so that callback can run; without it this loop would
            // spin forever.
            while (this.m的_bgworker_savecfg.IsBusy)
            {
                Application.DoEvents();
            }
            this.Close();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowFriendName();
        }

        private void textBox1_Validated(object sender, EventArgs e)
        {
            // The edit is stored when focus leaves the text box. This happens before the combo box
            // or the Save button acts on a click, so the edit is not lost when switching language
            // or saving.
            this.nameTable[GetText(192940) + this.loginName + GetText(475476) + this.comboBox1.SelectedValue.ToString()] = this.textBox1.Text;
        }
    }
}
