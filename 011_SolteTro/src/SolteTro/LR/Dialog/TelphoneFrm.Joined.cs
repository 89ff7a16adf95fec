// TelphoneFrm's parts that MainFrm and its code call and no piece holds (written from their callers, and from
// frmTelphone, the other version of this dialog): the designer fields (taken from InitializeComponent), the
// constructor, the call data MainFrm fills in, the handlers the designer wires, and the one-line helpers its code
// calls. Its captions, keys and URL parts are hidden strings: ResolveById returns markers, so the lookup and the
// submit do not reach a real server (see README).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class TelphoneFrm
    {
        private System.Windows.Forms.Label PromptLabel;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.ComboBox ChoiceCombo;
        private System.Windows.Forms.ListBox ItemList;
        private System.Windows.Forms.TreeView PageTree;
        private System.Windows.Forms.TextBox ClientNameTextBox;
        private System.Windows.Forms.TextBox TelephoneTextBox;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.ComponentModel.BackgroundWorker DataWorker;
        private System.Drawing.Size ClientSize;

        /// <summary>The call and visitor data MainFrm fills in before the window loads.</summary>
        public string CurrentTelPhone, SID, CID, PageURL, PageReferrer, Html;
        /// <summary>MainFrm's name for the chat transcript that the submit posts as Html.</summary>
        public string ChatHtml { get => Html; set => Html = value; }
        private string ClientName => ClientNameTextBox.Text;
        private string LookupKey, RequestToken;
        private bool IsExpanded;
        private int RetryCount;
        private readonly List<string> Numbers = new List<string>(), KnownPageIds = new List<string>();

        public TelphoneFrm()
        {
            InitializeComponent();
            Font = FontHelper.GetDefaultFont();
        }

        /// <summary>The window opens with the caller's number; MainFrm then calls ShowDetail.</summary>
        private void OnFormLoad(object sender, EventArgs e) => TelephoneTextBox.Text = CurrentTelPhone;

        /// <summary>Called by MainFrm once the call data is set: shows the transcript and starts the lookup of the
        /// caller's categories ("JSON VIEW"), with the arguments the retry in OnLookupCompleted uses again.</summary>
        public void ShowDetail(string phone)
        {
            TelephoneTextBox.Text = CurrentTelPhone = phone;
            ContentBrowser.DocumentText = Html ?? "";
            SubmitButton.Enabled = CloseButton.Enabled = false;
            LookupKey = "JSON VIEW";
            DataWorker.RunWorkerAsync(new string[] { CurrentTelPhone, ClientName, CID, SID, PageURL, PageReferrer, Html });
        }

        /// <summary>The add button moves the selected category into the list, as a double click on the tree does.</summary>
        private void OnActionClick(object sender, EventArgs e) => OnAddClick(sender, e);

        /// <summary>A double click on the list moves the entry back, as the select button does.</summary>
        private void HandleItemDoubleClick(object sender, MouseEventArgs e) => OnSelectionChanged(sender, e);

        /// <summary>The transcript page needs nothing once loaded.</summary>
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) { }

        private void OnCloseClick(object sender, EventArgs e) => Close();

        /// <summary>A list entry: the shown text and its value ("childId,parentId" for categories).</summary>
        private class ListItem
        {
            public ListItem(string text, object value) { Text = text; Value = value; }
            public string Text { get; }
            public object Value { get; }
            public override string ToString() => Text;
        }

        /// <summary>The other version sets the wait cursor where this one restarts the lookup.</summary>
        private class ScreenCapture
        {
            internal static ScreenCapture GetInstance() => new ScreenCapture();
            internal void Delete() => Cursor.Current = Cursors.WaitCursor;
        }

        private static string ResolveById(int id) => "[str:" + id + "]";
        private string GetSessionData() => ResolveById(851184);
        private void StatusInformation(string text) => StatusLabel.Text = text;
        private static void LogDebug(object text) => MyDeBug.debug((string)text);
        private static bool IsWorkerBusy(BackgroundWorker worker) => worker.IsBusy;
        private static bool IsNullOrEmptyString(object text) => string.IsNullOrEmpty((string)text);
        private static object TrimString(object text) => ((string)text).Trim();
        private static object GetControlText(Control control) => control.Text;
        private static void FocusControl(Control control) => control.Focus();
        private static object GetItems(ListBox list) => list.Items;
        private static int GetCollectionCount(object items) => ((ListBox.ObjectCollection)items).Count;
        private static object GetItemAt(object items, int index) => ((ListBox.ObjectCollection)items)[index];
        private static object GetItemValue(ListItem item) => item.Value;
        private static object SplitString(string text, char[] separator) => text.Split(separator);
        private static object ConcatThree(object a, object b, object c) => string.Concat(a, b, c);
        private static object ConcatTwo(object a, object b) => string.Concat(a, b);
        private static object ConcatStrings(string[] parts) => string.Concat(parts);
        private static int GetListCount(List<string> list) => list.Count;
        private static bool StringEquals(object a, object b) => string.Equals(a, b);
        private static void ShowMessage(object text) => MessageBox.Show((string)text);
        private static int GetSelectedIndex(ComboBox combo) => combo.SelectedIndex;
        private static object GetSelectedItem(ComboBox combo) => combo.SelectedItem;
        private static void SetToolStripItemText(ToolStripItem item, object text) => item.Text = (string)text;
        private static void SetControlEnabled(Control control, bool enabled) => control.Enabled = enabled;
        private static void StartWorkerAsync(BackgroundWorker worker, object argument) => worker.RunWorkerAsync(argument);
        private static object GetArgument(DoWorkEventArgs e) => e.Argument;
        private static void SetResult(DoWorkEventArgs e, object result) => e.Result = result;
        private static void SetCancel(DoWorkEventArgs e, bool cancel) => e.Cancel = cancel;
        private static bool IsCancellationPending(BackgroundWorker worker) => worker.CancellationPending;
        private static object GetExceptionMessage(Exception ex) => ex.Message;
        private static void SetRequestMode(HttpHandler http, int mode) => http.PostMode = mode;
        private static void SetHandlerFlag(HttpHandler http, bool keepAlive) => http.KeepAlive = keepAlive;
        private static void AddParameter(HttpHandler http, object key, object value) => http.AddPostKey((string)key, (string)value);
        private static object EncodeValue(object text) => System.Web.HttpUtility.UrlEncode((string)text);
        private static object SendRequest(HttpHandler http, object url) => http.GetUrl((string)url);
        private static bool HasError(HttpHandler http) => http.Error;
        private static object GetErrorText(HttpHandler http) => http.ErrorMsg;
        private static PublicData GetInstance() => PublicData.Instance;
        private static object GetBaseAddress(PublicData data) => data.serverurl;
        private static object GetAccountId(PublicData data) => data.sn;
        private static object GetSiteId(PublicData data) => PublicData.siteid;
        private static PublicData GetCurrentUser() => PublicData.Instance;
        private static object GetUserId(PublicData data) => data.operatorid.ToString();
        private static object GetUserName(PublicData data) => Properties.Settings.Default.loginname;
    }
}
