/*
 * Builds and applies the auto-reply settings held by this dialog. BuildAnswerKey joins lookup
 * text, DefaultAnswer, a type-specific part, an accept/reject part and the combo box selection
 * into one string key. The three event handlers use such keys to write editor HTML into Answers
 * and AnswerTable, to extract reply text back into the editor, and to clear an entry after the
 * user confirms. Every handler swallows any exception, so a failure midway leaves whatever it had
 * already changed. The static helpers below cast an object argument to a WinForms type and forward
 * one member call or assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 设置自动回复窗口
    /// </summary>
    public partial class SetAutoAnswerFrm : Form
    {
        /// <summary>
        /// The key is the concatenation of five parts, so two keys differ whenever typeId, the
        /// AcceptRadio state or the combo selection differs; the handlers pass 394160, 394314 and
        /// 394066 and get three keys that differ only in the third part.
        /// </summary>
        private string BuildAnswerKey(int typeId)
        {
            string[] parts = new string[5];
            parts[0] = (string)GetResourceString(181012);
            parts[1] = this.DefaultAnswer;
            parts[2] = (string)GetResourceString(typeId);
            // With AcceptRadio checked this part is empty, so the accept and reject variants of
            // the same selection map to different keys.
            parts[3] = this.AcceptRadio.Checked ? "" : (string)GetResourceString(394152);
            parts[4] = (string)CheckString(this.AnswerComboBox.SelectedValue);
            return string.Concat(parts);
        }

        private void ApplyAutoAnswer(object sender, EventArgs e)
        {
            try
            {
                // Uses the editor HTML only while AutoAnswerCheckBox is checked; otherwise it
                // starts empty and falls back to MatchText below.
                string answer = this.AutoAnswerCheckBox.Checked ? (string)GetHtml(this.MessageEditor) : "";
                if (string.IsNullOrEmpty(answer))
                {
                    answer = this.MatchText;
                }

                string keywordKey = BuildAnswerKey(394160);
                string replyKey = BuildAnswerKey(394314);
                string answerKey = BuildAnswerKey(394066);
                // Answers is written on every call before any early return, so it always reflects
                // the latest state even when AnswerTable is left alone.
                this.Answers[answerKey] = answer;

                // When auto-answer is on, the stored keyword or reply entry (chosen by ApplyCheck)
                // is dropped instead of updated, and nothing else happens.
                if (this.AutoAnswerCheckBox.Checked)
                {
                    string removeKey = this.ApplyCheck.Checked ? keywordKey : replyKey;
                    if (this.AnswerTable != null && this.AnswerTable.ContainsKey(removeKey))
                    {
                        this.AnswerTable.Remove(removeKey);
                    }
                    return;
                }

                string html = (string)GetHtml(this.MessageEditor);
                // Nothing is stored for empty HTML, for HTML equal to MatchText, or when
                // AnswerTable is null.
                if (string.IsNullOrEmpty(html) || html == this.MatchText || this.AnswerTable == null)
                {
                    return;
                }

                string key;
                // The two branches are mutually exclusive: with ApplyCheck checked the HTML is
                // stored under the keyword key only if kJEwunLaqVia34wg9Rc4 returns true for
                // KeywordText; unchecked, it goes under the reply key only if that call returns
                // false.
                if (this.ApplyCheck.Checked)
                {
                    if (!kJEwunLaqVia34wg9Rc4(html, this.KeywordText))
                    {
                        return;
                    }
                    key = keywordKey;
                }
                else
                {
                    if (kJEwunLaqVia34wg9Rc4(html, this.KeywordText))
                    {
                        return;
                    }
                    key = replyKey;
                }

                // Adds the entry or overwrites an existing one, so repeated calls keep one value
                // per key.
                if (!this.AnswerTable.ContainsKey(key))
                {
                    this.AnswerTable.Add(key, html);
                }
                else
                {
                    this.AnswerTable[key] = html;
                }
            }
            catch
            {
            }
        }

        private void ParseReplyText(object sender, EventArgs e)
        {
            string html = "";
            int start = 0;
            int end = 0;
            string reply = "";
            try
            {
                // Runs only when kJEwunLaqVia34wg9Rc4 returns true for the editor HTML and
                // KeywordText; otherwise the editor is untouched.
                if (kJEwunLaqVia34wg9Rc4(GetHtml(this.MessageEditor), this.KeywordText))
                {
                    html = (string)GetHtml(this.MessageEditor);
                    string marker = string.Format((string)GetResourceString(394352), this.KeywordText);
                    string closing = (string)GetResourceString(394366);
                    // Both searches take the last occurrence; with the marker at index 10 and the
                    // closing text at 50, Substring(10, 40) is taken, the marker removed, and the
                    // closing text appended again before decoding.
                    start = html.LastIndexOf(marker);
                    end = html.LastIndexOf(closing);
                    // If either string is not found, LastIndexOf returns -1, Substring throws, and
                    // the catch leaves the editor unchanged.
                    reply = (string)UrlDecodeText(string.Concat(html.Substring(start, end - start).Replace(marker, ""), closing));
                    iQMsOFLCirqspqUEKk2h(this.MessageEditor, reply);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing unless the user presses OK in the confirmation box.
        /// </summary>
        private void ConfirmAndApply(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show((string)J1GE6MLC614vai64ksAY(), (string)hLvSpHLCFoCYuNK3o1Bu(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    return;
                }

                string keywordKey = BuildAnswerKey(394160);
                string replyKey = BuildAnswerKey(394314);
                string answerKey = BuildAnswerKey(394066);

                // Clears the editor and the Answers entry before removing the table entry, so
                // those two are reset even if AnswerTable is null.
                SetHtml(this.MessageEditor, string.Empty);
                this.Answers[answerKey] = string.Empty;

                string key = replyKey;
                // The keyword key is removed only when AcceptRadio is unchecked,
                // dZWYkqLCduUQRey4Raxa returns true for ApplyCheck and ApplyCheck is checked; in
                // every other case the reply key is removed.
                if (!this.AcceptRadio.Checked && dZWYkqLCduUQRey4Raxa(this.ApplyCheck) && this.ApplyCheck.Checked)
                {
                    key = keywordKey;
                }

                if (this.AnswerTable != null && this.AnswerTable.ContainsKey(key))
                {
                    this.AnswerTable.Remove(key);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each helper from here down casts its object argument to the stated type, so passing
        /// another type throws InvalidCastException.
        /// </summary>
        internal static void DisposeObject(object target) => ((IDisposable)target).Dispose();

        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();

        internal static void SuspendControlLayoutTwo(object control) => ((Control)control).SuspendLayout();

        /// <summary>
        /// Maps a numeric id to text through ResourceLookup; every key part and message marker in
        /// this class is obtained this way.
        /// </summary>
        internal static string GetResourceString(int id)
        {
            return global::ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        /// <summary>
        /// The name argument must be a string matching an entry in the resource manager.
        /// </summary>
        internal static void ApplyResource(object resources, object target, object name) => ((ComponentResourceManager)resources).ApplyResources(target, (string)name);

        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

        internal static void SetDropDownStyle(object comboBox, ComboBoxStyle style) => ((ComboBox)comboBox).DropDownStyle = style;

        internal static void SetFormattingEnabled(object listControl, bool value) => ((ListControl)listControl).FormattingEnabled = value;

        /// <summary>
        /// The handler must be an EventHandler, or the cast throws before subscription.
        /// </summary>
        internal static void AddSelectedIndexChanged(object comboBox, object handler) => ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;

        internal static void SetUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;

        internal static void AddValidated(object control, object handler) => ((Control)control).Validated += (EventHandler)handler;

        internal static void AddCheckedChanged(object checkBox, object handler) => ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;

        internal static void SetDialogResult(object button, DialogResult result) => ((Button)button).DialogResult = result;

        internal static void AddClick(object control, object handler) => ((Control)control).Click += (EventHandler)handler;

        internal static object GetToolStripItems(object toolStrip) => ((ToolStrip)toolStrip).Items;

        /// <summary>
        /// The range must be a ToolStripItem array; a differently typed array fails the cast.
        /// </summary>
        internal static void AddToolStripItems(object items, object range) => ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);

        internal static void SetSizingGrip(object statusStrip, bool value) => ((StatusStrip)statusStrip).SizingGrip = value;

        internal static void SetToolStripItemName(object item, object name) => ((ToolStripItem)item).Name = (string)name;

        internal static void SetSpring(object label, bool value) => ((ToolStripStatusLabel)label).Spring = value;

        internal static void SetWorkerSupportsCancellation(object worker, bool value) => ((BackgroundWorker)worker).WorkerSupportsCancellation = value;

        /// <summary>
        /// Only DoWorkEventHandler delegates are accepted here, unlike the EventHandler-based
        /// subscribe helpers.
        /// </summary>
        internal static void AddDoWork(object worker, object handler) => ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;

        internal static void AddRunWorkerCompleted(object worker, object handler) => ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;

        internal static void SetInterval(object timer, int interval) => ((Timer)timer).Interval = interval;

        internal static void AddTick(object timer, object handler) => ((Timer)timer).Tick += (EventHandler)handler;

        internal static object GetControls(object control) => ((Control)control).Controls;

        /// <summary>
        /// Adds the control to a collection obtained from GetControls, so GetControls must be
        /// called on the parent first.
        /// </summary>
        internal static void AddControl(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);

        internal static void SetTabStop(object groupBox, bool value) => ((GroupBox)groupBox).TabStop = value;

        /// <summary>
        /// These three setters apply only to HtmlEdit2 editors such as the one the handlers read
        /// HTML from.
        /// </summary>
        internal static void SetCanCapture(object editor, bool value) => ((HtmlEdit2)editor).CanCapture = value;

        internal static void SetCanCode(object editor, bool value) => ((HtmlEdit2)editor).CanCode = value;

        internal static void SetCanInsertPic(object editor, bool value) => ((HtmlEdit2)editor).CanInsertPic = value;
    }
}
