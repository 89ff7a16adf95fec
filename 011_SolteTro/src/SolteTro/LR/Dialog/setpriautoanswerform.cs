/*
 * Loads, edits and saves per-queue automatic answer texts for the logged-in user in a Windows
 * Forms dialog. The constructor fills a hashtable with two keys per queue, disables the controls
 * and starts a background worker that posts the keys to the server and copies matching response
 * headers back into the table. ShowAnswer fills the editor from the entry picked by the selected
 * queue and radio button, and the Validated handlers write edits back into that table. OK posts
 * the table through the same worker, and the shared field queueName tells the worker which action
 * to run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using DrameVik;


namespace SolteTro.LR.Dialog
{
    public class SetPriAutoAnswerForm : Form
    {
        private IContainer components;
        private Label label1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ComboBox queueNameComboBox;
        private CheckBox EditTextCheck;
        private GroupBox groupBox1;
        private Button cancelBtn;
        private Button OKbtn;
        private BackgroundWorker backgroundWorker1;
        private Timer timer1;
        private GroupBox groupBox2;
        private HtmlEdit2 answerTxt;
        private RadioButton zdyRadio;
        private RadioButton finalRadio;
        /// <summary>
        /// Keys join the user key marker, publicId, a setting marker and the queue id; values are
        /// answer HTML, an empty string before loading, or DEFAULTANSWERMARK meaning the queue uses
        /// its default text.
        /// </summary>
        private Hashtable queueNameHash;
        /// <summary>
        /// Holds the server action for the next worker run (GETPRIAUTOANSWER or SETPRIAUTOANSWER),
        /// not a queue name; it must be set before each RunWorkerAsync.
        /// </summary>
        private String queueName;
        private String publicId;
        /// <summary>
        /// Fractional progress accumulator behind the progress bar, reset to 0 when a worker run
        /// completes.
        /// </summary>
        private double ii;

        /// <summary>
        /// components owns timer1, so disposing it stops the timer with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the queue list and both radios to ShowAnswer, the editor and
        /// checkbox Validated events to the table, and a 400 ms timer to the progress bar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetPriAutoAnswerForm));
            label1 = new Label();
            queueNameComboBox = new ComboBox();
            EditTextCheck = new CheckBox();
            cancelBtn = new Button();
            OKbtn = new Button();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            backgroundWorker1 = new BackgroundWorker();
            timer1 = new Timer(components);
            groupBox2 = new GroupBox();
            answerTxt = new HtmlEdit2();
            zdyRadio = new RadioButton();
            finalRadio = new RadioButton();
            groupBox1 = new GroupBox();
            statusStrip1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // queueNameComboBox
            // 
            queueNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            queueNameComboBox.FormattingEnabled = true;
            resources.ApplyResources(queueNameComboBox, "queueNameComboBox");
            queueNameComboBox.Name = "queueNameComboBox";
            queueNameComboBox.SelectedIndexChanged += new EventHandler(c1ComboBox1_TextChanged);
            // 
            // EditTextCheck
            // 
            resources.ApplyResources(EditTextCheck, "EditTextCheck");
            EditTextCheck.Name = "EditTextCheck";
            EditTextCheck.UseVisualStyleBackColor = true;
            EditTextCheck.Validated += new EventHandler(EditTextCheck_Validated);
            EditTextCheck.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(cancelBtn, "cancelBtn");
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Name = "cancelBtn";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += new EventHandler(cancelBtn_Click);
            // 
            // OKbtn
            // 
            resources.ApplyResources(OKbtn, "OKbtn");
            OKbtn.Name = "OKbtn";
            OKbtn.UseVisualStyleBackColor = true;
            OKbtn.Click += new EventHandler(OKbtn_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1,
            toolStripProgressBar1});
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
            toolStripStatusLabel1.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            timer1.Interval = 400;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(answerTxt);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // answerTxt
            // 
            answerTxt.CanCapture = false;
            answerTxt.CanInsertPic = false;
            answerTxt.CannSend = false;
            answerTxt.CannSendFile = false;
            answerTxt.CanPushFileImage = false;
            answerTxt.CanTranslate = false;
            answerTxt.ChatEditKind = 0;
            resources.ApplyResources(answerTxt, "answerTxt");
            answerTxt.Name = "answerTxt";
            answerTxt.ShowZDY = false;
            answerTxt.Validated += new EventHandler(answerTxt_Validated);
            // 
            // zdyRadio
            // 
            resources.ApplyResources(zdyRadio, "zdyRadio");
            zdyRadio.Checked = true;
            zdyRadio.Name = "zdyRadio";
            zdyRadio.TabStop = true;
            zdyRadio.UseVisualStyleBackColor = true;
            zdyRadio.CheckedChanged += new EventHandler(zdyRadio_CheckedChanged);
            // 
            // finalRadio
            // 
            resources.ApplyResources(finalRadio, "finalRadio");
            finalRadio.Name = "finalRadio";
            finalRadio.TabStop = true;
            finalRadio.UseVisualStyleBackColor = true;
            finalRadio.CheckedChanged += new EventHandler(finalRadio_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(finalRadio);
            groupBox1.Controls.Add(zdyRadio);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // SetPriAutoAnswerForm
            // 
            AcceptButton = OKbtn;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Controls.Add(label1);
            Controls.Add(queueNameComboBox);
            Controls.Add(cancelBtn);
            Controls.Add(OKbtn);
            Controls.Add(statusStrip1);
            Controls.Add(EditTextCheck);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "SetPriAutoAnswerForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(SetPriAutoAnswerForm_Load);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        public SetPriAutoAnswerForm()
        {
            InitializeComponent();
            // Assigns Globals.font to the form first, then the same value to the status strip.
            statusStrip1.Font = Font = Globals.font;
            Globals.SetContextMenu(answerTxt);
            // Setting DataSource can raise SelectedIndexChanged; queueNameHash is still null at
            // that point, so ShowAnswer returns through its null check.
            queueNameComboBox.DataSource = ((PublicData)PublicData.Instance).LngTb;
            queueNameComboBox.DisplayMember = "OccName";
            queueNameComboBox.ValueMember = "OccID";
            publicId = Settings.Default.loginname;
            publicId = HttpUtility.UrlEncode(publicId);
            queueNameHash = new Hashtable();
            String occId = "";
            foreach (DataRow row in ((PublicData)PublicData.Instance).LngTb.Rows)
            {
                occId = row["OccID"].ToString();
                // The all-queue row gets no entries; Hashtable.Add throws if two rows share an
                // OccID.
                if (occId != ENV.QUEUE_ALL)
                {
                    queueNameHash.Add(ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + occId, "");
                    queueNameHash.Add(ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET2 + occId, "");
                }
            }
            // Controls stay disabled until the load completes and the completion handler turns
            // them back on.
            queueNameComboBox.Enabled = OKbtn.Enabled = groupBox2.Enabled = answerTxt.Enabled = label1.Enabled = EditTextCheck.Enabled = finalRadio.Enabled = zdyRadio.Enabled = groupBox1.Enabled = false;

            toolStripStatusLabel1.Text = Resources.GetStatus;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value = 0;
            // Load action first, then timer and worker, so the bar animates while the request
            // runs.
            queueName = ENV.GETPRIAUTOANSWER;
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Fakes progress with steps that shrink as the bar fills: 5.2 below 65, 1.6 from 65, 0.2
        /// from 85, 0.04 from 95. From 0, twelve ticks give 62.4 (bar 62) and the thirteenth gives
        /// 67.6 (bar 68), about 5.2 seconds at 400 ms.
        /// </summary>
        private void UpdateProgress()
        {
            if (toolStripProgressBar1.Value >= 100)
            {
                return;
            }
            if (toolStripProgressBar1.Value >= 95)
            {
                ii += 0.04;
            }
            else if (toolStripProgressBar1.Value >= 85)
            {
                ii += 0.2;
            }
            else if (toolStripProgressBar1.Value >= 65)
            {
                ii += 1.6;
            }
            else
            {
                ii += 5.2;
            }
            // Leaves the bar unchanged once ii passes 100; the completion handler sets 100 itself.
            if (ii > 100)
            {
                return;
            }
            toolStripProgressBar1.Value = Convert.ToInt32(ii);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        /// <summary>
        /// Three cases: an empty entry opens the editor with the default text and the checkbox on;
        /// the default mark shows the default text read-only with the checkbox off; any other value
        /// is shown as custom editable text.
        /// </summary>
        private void ShowAnswer()
        {
            if (queueNameComboBox.SelectedValue == null || queueNameHash == null)
            {
                return;
            }
            // zdyRadio selects the plain key and finalRadio adds FINALANSWERSUFFIX before the
            // queue id.
            String answer = queueNameHash[ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + (zdyRadio.Checked ? "" : ENV.FINALANSWERSUFFIX) + queueNameComboBox.SelectedValue].ToString();
            if (String.IsNullOrEmpty(answer))
            {
                EditTextCheck.Checked = true;
                groupBox2.Enabled = answerTxt.Enabled = true;
                queueNameComboBox.Enabled = OKbtn.Enabled = EditTextCheck.Enabled = label1.Enabled = true;
                answerTxt.Html = GetDefaultAnswer(queueNameComboBox.SelectedValue.ToString());
            }
            else if (String.Compare(ENV.DEFAULTANSWERMARK, answer) == 0)
            {
                EditTextCheck.Checked = false;
                groupBox2.Enabled = answerTxt.Enabled = false;
                queueNameComboBox.Enabled = OKbtn.Enabled = EditTextCheck.Enabled = label1.Enabled = true;
                answerTxt.Html = GetDefaultAnswer(queueNameComboBox.SelectedValue.ToString());
                return;
            }
            else
            {
                queueNameComboBox.Enabled = OKbtn.Enabled = true;
                EditTextCheck.Checked = true;
                label1.Enabled = groupBox2.Enabled = answerTxt.Enabled = true;
                answerTxt.Html = answer;
            }
            // Keeps editor enablement in step with the checkbox for the empty and custom cases.
            answerTxt.Enabled = groupBox2.Enabled = EditTextCheck.Checked;
        }

        /// <summary>
        /// Reads the application setting named AUTOANSWERSETTINGPREFIX plus the queue id, returning
        /// its stored value, else the property's default, else an empty string when neither exists.
        /// </summary>
        private string GetDefaultAnswer(string occId)
        {
            SettingsBase settings = SettingsBase.Synchronized(Settings.Default);
            SettingsPropertyValue value = settings.PropertyValues[ENV.AUTOANSWERSETTINGPREFIX + occId];
            if (value == null)
            {
                return "";
            }
            if (value.PropertyValue != null)
            {
                return value.PropertyValue.ToString();
            }
            if (value.Property.DefaultValue == null)
            {
                return "";
            }
            return value.Property.DefaultValue.ToString();
        }

        /// <summary>
        /// Only values are measured: they are URL-encoded, joined and counted in Encoding.Default
        /// bytes. i / 1024 is integer division before widening, so j is whole kilobytes: 62,463
        /// bytes gives 60 and passes, 62,464 gives 61 and is refused.
        /// </summary>
        private void OKbtn_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            int i;
            foreach (DictionaryEntry de in queueNameHash)
            {
                if (null != de.Value)
                {
                    sb.Append(HttpUtility.UrlEncode(de.Value.ToString()));
                }
            }
            i = (Encoding.Default.GetByteCount(sb.ToString()));
            Double j = i / 1024;
            if (j > 60)
            {
                MessageBox.Show(Resources.TextTooLong);
                return;
            }
            // Locks editing while saving, then reuses the worker with the save action.
            queueNameComboBox.Enabled = OKbtn.Enabled = groupBox2.Enabled = false;
            toolStripStatusLabel1.Text = Resources.SaveStatus;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value = 0;
            queueName = ENV.SETPRIAUTOANSWER;
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Unchecking only disables the editor; the table changes when EditTextCheck_Validated
        /// runs.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            answerTxt.Enabled = groupBox2.Enabled = EditTextCheck.Checked;
        }

        private void c1ComboBox1_TextChanged(object sender, EventArgs e)
        {
            ShowAnswer();
        }

        /// <summary>
        /// Runs when the editor loses focus: stores its HTML, or the default mark when unchecked or
        /// empty, under the current queue and radio key.
        /// </summary>
        private void answerTxt_Validated(object sender, EventArgs e)
        {
            String text = EditTextCheck.Checked ? answerTxt.Html : "";
            if (String.IsNullOrEmpty(text))
            {
                text = ENV.DEFAULTANSWERMARK;
            }
            queueNameHash[ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + (zdyRadio.Checked ? "" : ENV.FINALANSWERSUFFIX) + queueNameComboBox.SelectedValue.ToString()] = text;
        }

        /// <summary>
        /// Same store as answerTxt_Validated, triggered by the checkbox losing focus so a toggle
        /// alone is also recorded.
        /// </summary>
        private void EditTextCheck_Validated(object sender, EventArgs e)
        {
            String text = EditTextCheck.Checked ? answerTxt.Html : "";
            if (String.IsNullOrEmpty(text))
            {
                text = ENV.DEFAULTANSWERMARK;
            }
            queueNameHash[ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + (zdyRadio.Checked ? "" : ENV.FINALANSWERSUFFIX) + queueNameComboBox.SelectedValue.ToString()] = text;
        }

        /// <summary>
        /// Runs off the UI thread and shares queueNameHash with it. e.Result becomes the HTTP error
        /// message, the server's op code, or an exception message for the completion handler to
        /// compare.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            String target="";
            try
            {
                wwHttp http = new wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                http.AddPostKey("companyid",((PublicData)PublicData.Instance).sn);
                // Save posts each queue's two keys built with ISAUTOANSWERTEXTSET and
                // ISAUTOANSWERTEXTSET2; load posts every table entry as it stands.
                if (ENV.SETPRIAUTOANSWER == queueName)
                {
                    target = "";
                    foreach (DataRow row in ((PublicData)PublicData.Instance).LngTb.Rows)
                    {
                        target = row["OccID"].ToString();
                        if (target != ENV.QUEUE_ALL)
                        {
                            http.AddPostKey(ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + target, queueNameHash[ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET + target].ToString());
                            http.AddPostKey(ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET2 + target, queueNameHash[ENV.USERIDKEY + publicId + ENV.ISAUTOANSWERTEXTSET2 + target].ToString());
                        }
                    }
                }
                else
                {
                    foreach (DictionaryEntry de in queueNameHash)
                    {
                        http.AddPostKey(de.Key.ToString(), de.Value.ToString());
                    }
                }
                http.GetUrl(((PublicData)PublicData.Instance).serverurl + ENV.USERACTIONSERVERTPAGE + Globals.sid + ENV.SITEIDKEY + PublicData.siteid + ENV.ACTIONKEY + queueName);
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                String opCode = (string)http.Headers[ENV.OPCODEHEAD];
                // On success the server answers in headers: any header named like a table key
                // overwrites that entry with its URL-decoded value, so both load and save refresh
                // the table.
                if (ENV.SUCCESS_CODE == opCode)
                {
                    String[] headKeys = http.Headers.AllKeys;
                    foreach (String key in headKeys)
                    {
                        if (queueNameHash.ContainsKey(key))
                        {
                            queueNameHash[key] = HttpUtility.UrlDecode((string)http.Headers[key]);
                        }
                    }
                }
                e.Result = opCode;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
                MyDeBug.debug(ENV.EXCEPTION + ex.ToString());
            }
        }

        /// <summary>
        /// Stops the timer, resets ii so the next run starts at zero, and hides the bar before
        /// judging the result.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                toolStripStatusLabel1.Text = Messages.GetStatusDone;
                timer1.Enabled = false;
                toolStripProgressBar1.Value = 100;
                ii = 0;
                toolStripProgressBar1.Visible = false;
                if (e.Error != null)
                {
                    return;
                }
                if (ENV.SUCCESS_CODE == e.Result.ToString())
                {
                    // Success enables every control, radios included, and redraws the editor for
                    // the current queue.
                    queueNameComboBox.Enabled = OKbtn.Enabled = groupBox2.Enabled = answerTxt.Enabled = label1.Enabled = EditTextCheck.Enabled = finalRadio.Enabled = zdyRadio.Enabled = groupBox1.Enabled = true;
                    ShowAnswer();
                }
                else if (ENV.NULL_DATA == e.Result.ToString())
                {
                    MessageBox.Show(Resources.NullData);
                    queueNameComboBox.Enabled = OKbtn.Enabled = groupBox2.Enabled = answerTxt.Enabled = label1.Enabled = EditTextCheck.Enabled = finalRadio.Enabled = zdyRadio.Enabled = groupBox1.Enabled = true;
                    answerTxt.Enabled = groupBox2.Enabled = EditTextCheck.Checked;
                }
                else if (e.Result.GetType() != typeof(string[]))
                {
                    // After a failed save the edit controls come back but the radios keep their
                    // state; a failed load leaves everything disabled.
                    if (ENV.SETPRIAUTOANSWER == queueName)
                    {
                        queueNameComboBox.Enabled = OKbtn.Enabled = groupBox2.Enabled = answerTxt.Enabled = label1.Enabled = EditTextCheck.Enabled = true;
                    }
                    MyDeBug.debug(e.Result);
                    MessageBox.Show(Messages.OperationFailed);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ENV.EXCEPTION + ex.ToString());
            }
        }

        /// <summary>
        /// CancelAsync only raises a flag, so the loop pumps window messages until the worker has
        /// stopped and its completion handler has run, then closes.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            Close();
        }

        /// <summary>
        /// Switching radios raises CheckedChanged on both buttons, so ShowAnswer runs twice; the
        /// second run sees the final state.
        /// </summary>
        private void finalRadio_CheckedChanged(object sender, EventArgs e)
        {
            ShowAnswer();
        }

        private void zdyRadio_CheckedChanged(object sender, EventArgs e)
        {
            ShowAnswer();
        }

        private void SetPriAutoAnswerForm_Load(object sender, EventArgs e)
        {

        }       
    }
}
