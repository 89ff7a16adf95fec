// SetAutoAnswerFrm's parts that its pieces use and no piece holds, written from their callers: the constructor with
// its controls (the pieces name them and their handlers; no designer part stands), the fields of its answer tables,
// the load of the answers when it opens, and the helper wrappers (those the other version SetAllAutoAnswerFrm also
// holds are written the same way). The answers' keys and the server's replies are hidden strings in the code, and
// the dialog's messages too: the wrappers that return them give markers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class SetAutoAnswerFrm
    {
        private ComboBox AnswerComboBox;
        private Label PromptLabel;
        private CheckBox AutoAnswerCheckBox;
        private CheckBox ApplyCheck;
        private RadioButton DefaultRadio;
        private RadioButton AcceptRadio;
        private GroupBox OptionsGroup;
        private GroupBox AnswerGroup;
        private HtmlEdit2 MessageEditor;
        private Button SettingButton;
        private Button TimeSetButton;
        private Button ApplyButton;
        private Button ConfirmButton;
        private Button CloseButton;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusLabel;
        private ToolStripProgressBar ProgressBar;
        private BackgroundWorker Worker;
        private Timer RefreshTimer;

        /// <summary>The answers by key, as the server sends and takes them.</summary>
        private Hashtable Answers = new Hashtable();
        /// <summary>Editor texts put aside per reply mode while auto-answer is off (see SaveAutoAnswer).</summary>
        private Hashtable AnswerTable = new Hashtable();
        private string DefaultAnswer = "";
        /// <summary>The marker of an answer given as a voice message, and the placeholder stored for no answer: hidden strings.</summary>
        private string KeywordText = Hidden(nameof(KeywordText));
        private string MatchText = Hidden(nameof(MatchText));
        /// <summary>The request the worker runs: the load or the save.</summary>
        private string LastMessage = "";
        private bool htmlReloadNeeded = true;
        private int Progress;

        public SetAutoAnswerFrm()
        {
            AnswerComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            PromptLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
            AutoAnswerCheckBox = new CheckBox { Dock = DockStyle.Top };
            DefaultRadio = new RadioButton { Dock = DockStyle.Left, Checked = true };
            AcceptRadio = new RadioButton { Dock = DockStyle.Left };
            ApplyCheck = new CheckBox { Dock = DockStyle.Left, Visible = false };
            SettingButton = new Button { Dock = DockStyle.Right, Visible = false };
            TimeSetButton = new Button { Dock = DockStyle.Right, Enabled = false };
            OptionsGroup = new GroupBox { Dock = DockStyle.Top, Height = 48 };
            OptionsGroup.Controls.AddRange(new Control[] { SettingButton, TimeSetButton, ApplyCheck, AcceptRadio, DefaultRadio });
            MessageEditor = new HtmlEdit2 { Dock = DockStyle.Fill };
            AnswerGroup = new GroupBox { Dock = DockStyle.Fill };
            AnswerGroup.Controls.Add(MessageEditor);
            ApplyButton = new Button { Dock = DockStyle.Left };
            ConfirmButton = new Button { Dock = DockStyle.Right };
            CloseButton = new Button { Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = ConfirmButton.Height };
            buttons.Controls.AddRange(new Control[] { ApplyButton, ConfirmButton, CloseButton });
            StatusLabel = new ToolStripStatusLabel { Spring = true };
            ProgressBar = new ToolStripProgressBar { Visible = false };
            StatusBar = new StatusStrip { SizingGrip = false };
            StatusBar.Items.AddRange(new ToolStripItem[] { StatusLabel, ProgressBar });
            Worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            RefreshTimer = new Timer { Interval = 500 };
            Controls.AddRange(new Control[] { AnswerGroup, OptionsGroup, AutoAnswerCheckBox, PromptLabel, AnswerComboBox, buttons, StatusBar });

            AnswerComboBox.SelectedIndexChanged += OnAnswerSelected;
            AutoAnswerCheckBox.CheckedChanged += SaveAutoAnswer;
            DefaultRadio.CheckedChanged += UpdateControlStates;
            AcceptRadio.CheckedChanged += UpdateControlStates;
            ApplyCheck.CheckedChanged += OnSaveClicked;
            MessageEditor.Validated += RefreshAutoAnswer;
            SettingButton.Click += ParseReplyText;
            TimeSetButton.Click += NoOpHandler;
            ApplyButton.Click += ConfirmAndApply;
            ConfirmButton.Click += OnAnswersReady;
            CloseButton.Click += OnPollWorker;
            Worker.DoWork += RunAutoAnswerWork;
            Worker.RunWorkerCompleted += OnWorkerCompleted;
            RefreshTimer.Tick += OnTimerTick;
            Load += OnFormLoad;

            CancelButton = CloseButton;
            Font = AppFont.DefaultFont;
            ClientSize = new System.Drawing.Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>Lists the site's languages and loads the answers from the server; the controls wait for the answers.</summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            DataTable languages = ((PublicData)GetPublicData()).LngTb;
            if (languages != null && languages.Columns.Count > 0)
            {
                AnswerComboBox.ValueMember = AnswerComboBox.DisplayMember = languages.Columns[0].ColumnName;
                AnswerComboBox.DataSource = languages;
            }
            AnswerComboBox.Enabled = ConfirmButton.Enabled = AnswerGroup.Enabled = MessageEditor.Enabled = false;
            PromptLabel.Enabled = AutoAnswerCheckBox.Enabled = DefaultRadio.Enabled = AcceptRadio.Enabled = OptionsGroup.Enabled = false;
            ApplyButton.Enabled = false;
            SetToolStripItemText(StatusLabel, GetStoreFromSource());
            SetToolStripItemVisible(ProgressBar, true);
            LastMessage = (string)GetResourceString(36770);
            SetTimerEnabled(RefreshTimer, true);
            StartBackgroundWork(Worker);
        }

        /// <summary>Keeps the editor's text for the answer that was shown, then shows the newly selected one.</summary>
        private void OnAnswerSelected(object sender, EventArgs e)
        {
            ApplyAutoAnswer(sender, e);
            UpdateAnswerState();
        }

        /// <summary>Shows the answer of the selected language and mode: the check box is on when it holds a real text.</summary>
        private void UpdateAnswerState()
        {
            string text = GetAnswerContent(CheckString(GetListSelectedValue(AnswerComboBox)));
            AutoAnswerCheckBox.Checked = !string.IsNullOrEmpty(text);
            SetHtml(MessageEditor, text);
            MessageEditor.Enabled = AnswerGroup.Enabled = AutoAnswerCheckBox.Checked;
            ApplyButton.Enabled = AutoAnswerCheckBox.Enabled && AutoAnswerCheckBox.Checked;
        }

        /// <summary>The answers are in: the editor shows the selected one.</summary>
        private void ProcessAnswerTable(Hashtable table) => UpdateAnswerState();

        /// <summary>The stored answer of a language in the current mode; the MatchText placeholder counts as none.</summary>
        private string GetAnswerContent(string value)
        {
            string text = CheckString(Answers[string.Concat(GetResourceString(181012), DefaultAnswer, GetResourceString(394066), AcceptRadio.Checked ? "" : GetResourceString(394152), value)]);
            return text == MatchText ? "" : text;
        }

        private string GetAnswerHtml(string value) => GetAnswerContent(value);

        /// <summary>Moves the progress bar on while the worker runs.</summary>
        private void RefreshProgress()
        {
            Progress = (Progress + 10) % 100;
            SetProgressBarValue(ProgressBar, Progress);
        }

        /// <summary>The editor has reloaded the answer: it may take input again.</summary>
        private void OnSetHtmlEnable(object sender, EventArgs e)
        {
            htmlReloadNeeded = true;
            MessageEditor.Enabled = AutoAnswerCheckBox.Checked;
        }

        /// <summary>Whether the site is one that the answers treat apart (no size limit, answers read back on load);
        /// CustomMadeMethod names no site for this dialog, so none is.</summary>
        private static bool JudgeSiteId() => false;

        internal static void AddHttpPostKey(object http, object key, object value) => ((Zoos_Http.HttpHandler)http).AddPostKey((string)key, (string)value);
        internal static void SetHttpKeepAlive(object http, bool value) => ((Zoos_Http.HttpHandler)http).KeepAlive = value;
        internal static void SetHttpPostMode(object http, int value) => ((Zoos_Http.HttpHandler)http).PostMode = value;
        internal static object GetHttpUrl(object http, object url) => ((Zoos_Http.HttpHandler)http).GetUrl((string)url);
        internal static bool GetHttpError(object http) => ((Zoos_Http.HttpHandler)http).Error;
        internal static object GetHttpErrorText(object http) => ((Zoos_Http.HttpHandler)http).ErrorMsg;
        /// <summary>The reply's fields: name=value lines of the response text.</summary>
        internal static object GetHttpResponseData(object http) => HttpUtility.ParseQueryString(((Zoos_Http.HttpHandler)http).ResponseXml.Replace("\r\n", "&").Replace("\n", "&"));
        internal static object GetCollectionValue(object collection, object name) => ((NameValueCollection)collection)[(string)name];
        internal static object GetCollectionKeys(object collection) => ((NameValueCollection)collection).AllKeys;
        internal static void AddSetHtmlEnableHandler(object edit, object handler) => ((HtmlEdit2)edit).OnSetHtmlEnable += (HtmlEdit2.OnSetHtmlEnableHandler)handler;
        internal static string GetHtml(object editor) => ((HtmlEdit2)editor).Html;
        internal static void SetHtml(object editor, object html) => ((HtmlEdit2)editor).Html = (string)html;
        internal static void iQMsOFLCirqspqUEKk2h(object editor, object html) => SetHtml(editor, html);
        internal static void SetHtmlAudioStyle(object editor) => ((HtmlEdit2)editor).SetAudioStyle();
        internal static void SetHtmlWordStyle(object editor) => ((HtmlEdit2)editor).SetWordStyle();
        internal static void SetHtmlToolEnable(object editor, bool value) => ((HtmlEdit2)editor).SetToolEnble(value);
        internal static void SetHtmlCanRecordSound(object editor, bool value) => ((HtmlEdit2)editor).CanRecordSound = value;
        internal static void SetHtmlCanSend(object editor, bool value) => ((HtmlEdit2)editor).CannSend = value;
        internal static bool GetCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;
        internal static bool GetRadioChecked(object radio) => ((RadioButton)radio).Checked;
        internal static bool GetControlEnabled(object control) => ((Control)control).Enabled;
        internal static bool dZWYkqLCduUQRey4Raxa(object control) => ((Control)control).Enabled;
        internal static object GetListSelectedValue(object listControl) => ((ListControl)listControl).SelectedValue;
        internal static void SetProgressBarValue(object progressBar, int value) => ((ToolStripProgressBar)progressBar).Value = value;
        internal static void SetTimerEnabled(object timer, bool enabled) => ((Timer)timer).Enabled = enabled;
        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static void SetToolStripItemVisible(object item, bool visible) => ((ToolStripItem)item).Visible = visible;
        internal static void CloseForm(object form) => ((Form)form).Close();
        internal static void ShowMessage(object text) => MessageBox.Show((string)text);
        internal static void ProcessPendingEvents() => Application.DoEvents();
        internal static bool GetIsBusy(object worker) => ((BackgroundWorker)worker).IsBusy;
        internal static void StartBackgroundWork(object worker) => ((BackgroundWorker)worker).RunWorkerAsync();
        internal static void CancelWorker(object worker) => ((BackgroundWorker)worker).CancelAsync();
        internal static void SetWorkResult(object args, object result) => ((DoWorkEventArgs)args).Result = result;
        internal static bool GetCancelled(object args) => ((AsyncCompletedEventArgs)args).Cancelled;
        internal static object GetError(object args) => ((AsyncCompletedEventArgs)args).Error;
        internal static object GetResult(object args) => ((RunWorkerCompletedEventArgs)args).Result;
        internal static object GetPublicData() => PublicData.GetInstance();
        internal static object GetPublicDataLngTb(object publicData) => ((PublicData)publicData).LngTb;
        internal static object GetSnInfo(object publicData) => ((PublicData)publicData).GetSNInfo();
        internal static object GetDataTableRows(object table) => table == null ? new DataRow[0] : (object)((DataTable)table).Rows;
        internal static object GetDataRowValue(object row, object columnName) => ((DataRow)row)[(string)columnName];
        internal static bool HashtableContainsKey(object table, object key) => ((Hashtable)table).ContainsKey(key);
        internal static object GetHashtableItem(object table, object key) => ((Hashtable)table)[key];
        internal static void SetHashtableItem(object table, object key, object value) => ((Hashtable)table)[key] = value;
        internal static string CheckString(object value) => value == null || value == DBNull.Value ? "" : value.ToString();
        internal static bool StringEquals(object left, object right) => (string)left == (string)right;
        internal static bool StringMatches(object left, object right) => (string)left == (string)right;
        internal static bool MatchesText(object text, object value) => ((string)text).StartsWith((string)value);
        /// <summary>Whether the text holds the keyword marker.</summary>
        internal static bool TextMatches(object text, object keyword) => ((string)text).Contains((string)keyword);
        internal static bool kJEwunLaqVia34wg9Rc4(object text, object keyword) => TextMatches(text, keyword);
        internal static bool ContainsString(object text, object value) => ((string)text).Contains((string)value);
        internal static int LastIndexOfString(object text, object value) => ((string)text).LastIndexOf((string)value);
        internal static object SubstringAt(object text, int start, int length) => ((string)text).Substring(start, length);
        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);
        internal static int GetStringLength(object text) => ((string)text).Length;
        internal static object FormatString(object format, object arg) => string.Format((string)format, arg);
        internal static object ConcatTwoStrings(object first, object second) => string.Concat(first, second);
        internal static object ConcatThreeStrings(object first, object second, object third) => string.Concat(first, second, third);
        internal static object ConcatFourStrings(object first, object second, object third, object fourth) => string.Concat(first, second, third, fourth);
        internal static object ConcatStringArray(object values) => string.Concat((string[])values);
        internal static object UrlEncodeText(object text) => HttpUtility.UrlEncode((string)text);
        internal static object UrlDecodeText(object text) => HttpUtility.UrlDecode((string)text);
        internal static object GetDefaultEncoding() => Encoding.Default;
        internal static int GetByteCount(object encoding, object text) => ((Encoding)encoding).GetByteCount((string)text);
        internal static object GetCurrentTimeText() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
        internal static void WriteLog(object text) => DebugLogger.debug((string)text);
        internal static object GetEglQ() => PublicData.GetNewLsh();

        // The dialog's messages and status texts: hidden strings in the code, markers here.
        private static string Hidden(string name) => "[str:SetAutoAnswerFrm." + name + "]";
        internal static object GetSessionStore() => Hidden(nameof(GetSessionStore));
        internal static object GetStoreFromSource() => Hidden(nameof(GetStoreFromSource));
        internal static object GetNoticeMessage() => Hidden(nameof(GetNoticeMessage));
        internal static object GetFailureMessage() => Hidden(nameof(GetFailureMessage));
        internal static object GetSizeLimitMessage() => Hidden(nameof(GetSizeLimitMessage));
        internal static object J1GE6MLC614vai64ksAY() => Hidden(nameof(J1GE6MLC614vai64ksAY));
        internal static object hLvSpHLCFoCYuNK3o1Bu() => Hidden(nameof(hLvSpHLCFoCYuNK3o1Bu));
    }
}
