// What LoginFrm_New's pieces call and no piece holds, written from those callers: the sign-in's state (the reply's
// message, token and saved data, the pending code and WeChat token, the canned replies' stamp, the progress), the
// constructor, the load that fills the fields from the saved settings, the login button that starts the sign-in
// worker with the typed account, name and password, the progress timer, and the helpers the pieces call (settings,
// PublicData, the HTTP client, strings). The sign-in server is outside and its addresses are hidden
// (CheckData.ChecKServerUrl knows none), so every sign-in is refused: the dialog shows the failure it gets back.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Access;
using SolteTro.LR.IPManager;
using SolteTro.LR.MultiSite;
using SolteTro.LR.Properties;
using SolteTro.Public;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New
    {
        /// <summary>Texts the reply adds for the main window (shown there after a sign-in).</summary>
        public string sms;
        /// <summary>The chosen online state, posted with the sign-in and saved after it.</summary>
        private string strState = "";
        /// <summary>Which reply format is asked for; switched when the server's error names http.</summary>
        private string requestState = DecryptString(452740);
        private string weChatAccount = "";
        private string weChatSessionKey = "";
        private string errorMessage;
        private string loginToken;
        private string savedLoginData;
        private bool suppressPasswordReset;
        private long cannTimeStamp;
        /// <summary>The verification code the check dialog handed back, sent with the next attempt.</summary>
        private string pendingArgument = "";
        private double progressPercent;
        private bool isLoginInProgress;

        private static class LookupTables { internal static Dictionary<string, int> NameIdTable065; }

        private static class DebugAndRecord { internal static void DebugRecord(string text) => MyDeBug.debug(text); }

        private static class DataIOHelper
        {
            /// <summary>The non-empty lines of the site list file, oldest first.</summary>
            internal static object ReadCsvFileAndAnalysisData(string path) => File.ReadAllLines(path).Where(l => l.Trim() != "").ToArray();
        }

        public LoginFrm_New()
        {
            InitializeComponent();
        }

        private void LoginFrm_New_Load(object sender, EventArgs e)
        {
            Settings settings = (Settings)GetLoginSettings();
            LoadSiteList();
            strState = settings.loginstate ?? "";
            AccountComboBox.Text = settings.websiteid ?? "";
            NameTextBox.Text = settings.loginname ?? "";
            // ResetTextBox clears the password when the name no longer matches the saved one.
            NameTextBox.Tag = NameTextBox.Text;
            RememberPasswordCheckBox.Checked = settings.save_pwd;
            AutoLoginCheckBox.Checked = settings.auto_login;
            // The password is saved encrypted with the site id (the account's first three characters).
            if (settings.save_pwd && !string.IsNullOrEmpty(settings.pwd) && AccountComboBox.Text.Length >= 3)
                passwordTextBox.Text = jiami.Decrypt(settings.pwd, AccountComboBox.Text.Substring(0, 3));
        }

        /// <summary>Starts the sign-in worker with [user name, domain, full site id, canned replies' stamp, password,
        /// code, MAC address], as LoadLoginData reads them.</summary>
        private void OnLoginClick(object sender, EventArgs e)
        {
            if (loginWorker.IsBusy)
                return;
            string site = (string)TrimText(GetText(AccountComboBox));
            string cannFile = Path.Combine(PublicData.SiteFolder(site.Length >= 3 ? site.Substring(0, 3) : site), "cann.xml");
            string code = IsEmptyText(pendingArgument) ? (string)TrimText(GetText(CodeTextBox)) : pendingArgument;
            string[] args = { (string)TrimText(GetText(NameTextBox)), (string)GetAccountName(GetSettings()) ?? "", site,
                (File.Exists(cannFile) ? File.GetLastWriteTime(cannFile).Ticks : 0L).ToString(), (string)GetText(passwordTextBox), code,
                PublicData.CurrentMachineMacAddress ?? "" };
            SetControlEnabled(LoginButton, false);
            SetControlEnabled(RegisterButton, false);
            progressPercent = 0;
            SetProgressValue(LoadProgressBar, 0);
            SetTimerEnabled(RefreshTimer, true);
            loginWorker.RunWorkerAsync(args);
        }

        /// <summary>Moves the bar a twentieth of the way left to the end on each tick, so it never reaches it alone.</summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            progressPercent += (100 - progressPercent) / 20;
            SetProgressValue(LoadProgressBar, (int)progressPercent);
        }

        /// <summary>Another site's account needs its own password.</summary>
        private void skinComboBox1_SelectedIndexChanged(object sender, EventArgs e) => SetText(passwordTextBox, "");

        internal static void WriteLog(object text) => MyDeBug.debug((string)text);
        internal static void WriteErrorLog(object text) => MyDeBug.debug((string)text);
        internal static object GetSettings() => Settings.Default;
        internal static object GetLoginSettings() => Settings.Default;
        internal static object GetPublicData() => PublicData.Instance;
        internal static object GetLanguage(object settings) => ((Settings)settings).lng;
        internal static object ResolveSecureValue(object value) => value;
        internal static object GetSavedDomain(object settings) => ((Settings)settings).Site;
        internal static object GetAccountName(object settings) => ((Settings)settings).Site;
        internal static object GetHistoryPassword(object settings) => ((Settings)settings).HistoryPWD;
        internal static object GetHistoryVersion(object settings) => ((Settings)settings).HistoryVersion;
        internal static bool GetUseProxy(object settings) => ((Settings)settings).UseProxy;
        internal static object GetUserName(object settings) => ((Settings)settings).loginname;
        internal static object GetLoginName(object settings) => ((Settings)settings).loginname;
        internal static void SetLoginName(object settings, object value) => ((Settings)settings).loginname = (string)value;
        internal static object GetSiteId(object settings) => ((Settings)settings).websiteid;
        internal static void SetSiteText(object settings, object value) => ((Settings)settings).websiteid = (string)value;
        internal static object GetChatlistNodeShow(object settings) => ((Settings)settings).ChatlistNode_Show;
        internal static void SetChatlistNodeShow(object settings, object value) => ((Settings)settings).ChatlistNode_Show = (string)value;

        internal static void SetPostMode(object http, int mode) => ((HttpHandler)http).PostMode = mode;
        internal static void SetKeepAlive(object http, bool value) => ((HttpHandler)http).KeepAlive = value;
        internal static void AddPostKey2(object http, object key, object value) => ((HttpHandler)http).AddPostKey((string)key, (string)value);
        internal static object GetUrlStream4(object http, object url) => ((HttpHandler)http).GetUrlStream((string)url);
        internal static bool HasError(object http) => ((HttpHandler)http).Error;
        internal static object GetErrorMessage(object http) => ((HttpHandler)http).ErrorMsg;
        internal static object GetHttpStatusCode(object http) => ((HttpHandler)http).HttpStatusCodeNum;
        internal static object GetResponseText(object http) => ((HttpHandler)http).ResponseXml;
        internal static object GetWebResponse(object http) => ((HttpHandler)http).WebResponse;
        internal static long GetContentLength(object response) => ((WebResponse)response).ContentLength;
        internal static object GetHeaders(object http) => ((HttpHandler)http).Headers;
        internal static object GetNameValue(object collection, object name) => ((NameValueCollection)collection)[(string)name];
        internal static object ReadJieyaStream(object http, object reader, bool noZip) => ((HttpHandler)http).jieya_Stream((StreamReader)reader, noZip);
        internal static object GetServerUrl(object siteId) => CheckData.ChecKServerUrl((string)siteId);
        internal static object CheckServerUrlDomain(object domain) => CheckData.Getdomain((string)domain);
        internal static object NormalizeHost(object host) => ((string)host).TrimEnd('/');
        internal static object BuildComputerName(object language) => Environment.MachineName;
        internal static object GetAppFolderName() => Application.ProductName;
        internal static object GetSiteFolderName(object serverPrefix) => serverPrefix;

        internal static object UrlEncodeText(object text) => HttpUtility.UrlEncode((string)text);
        internal static object UrlDecodeText(object text) => HttpUtility.UrlDecode((string)text);
        internal static object EncryptText(object text, object key) => jiami.Encrypt((string)text, (string)key);
        internal static string DecryptWithKey(object text, object key) => jiami.Decrypt((string)text, (string)key);
        internal static int CompareStrings(object a, object b) => string.Compare((string)a, (string)b);
        internal static int CompareStringsIgnoreCase(object a, object b, bool ignoreCase) => string.Compare((string)a, (string)b, ignoreCase);
        internal static bool TextEquals(object a, object b) => (string)a == (string)b;
        internal static bool MatchesText(object a, object b) => (string)a == (string)b;
        internal static bool StringStartsWith(object text, object prefix) => ((string)text).StartsWith((string)prefix);
        internal static object SubstringFrom(object text, int start) => ((string)text).Substring(start);
        internal static object SubstringRange(object text, int start, int length) => ((string)text).Substring(start, length);
        internal static int IndexOfText(object text, object value) => ((string)text).IndexOf((string)value);
        internal static object SplitByStrings(object text, object separators, StringSplitOptions options) => ((string)text).Split((string[])separators, options);
        internal static object TrimText(object text) => ((string)text).Trim();
        internal static object NormalizeText(object text) => ((string)text).Trim();
        internal static bool IsEmptyText(object text) => string.IsNullOrEmpty((string)text);
        internal static object ConcatStrings(params object[] parts) => string.Concat(parts);
        internal static int CheckInt(object value) => CheckData.Check_Int(value);
        internal static long CheckLong(object value) => CheckData.Check_Long(value);
        internal static double CheckDouble(object value) => CheckData.Check_Double(value);
        internal static long ToInt64FromString(object text) => Convert.ToInt64((string)text);
        internal static int ToInt32FromLong(long value) => Convert.ToInt32(value);
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

        internal static void SetSnInfo(object data, object sn) => ((PublicData)data).sn = (string)sn;
        internal static void ClearSnInfo(object data) => ((PublicData)data).sn = "";
        internal static object GetWeixinServer(object data) => ((PublicData)data).weixinserver;
        internal static void SetWeixinServer(object data, object value) => ((PublicData)data).weixinserver = (string)value;
        internal static void SetWxMode(object data, int mode) => ((PublicData)data).wxmode = mode;
        internal static void SetYdlcId(object data, object value) => ((PublicData)data).ydlcid = (string)value;
        internal static void SetYdlServer(object data, object value) => ((PublicData)data).ydlserver = (string)value;
        internal static void StartYdlCheck(object data) => ((PublicData)data).StartYDLCheck();
        internal static void ReloadChatKind4(object data, object list) => ((PublicData)data).ReloadChatKind((string)list);
        internal static void ReloadCityRelocation4(object data, object list) => ((PublicData)data).ReloadCityRelocation((string)list);
        internal static void SetNoticeSetting3(object data, object value) => ((PublicData)data).SetNoticeSetting((string)value);
        internal static void SetSiteIdList(object list) => SiteMangeData.SiteidList = (string)list;
        internal static long CheckPurviewLevel(SetOperatorFrm.operatorkind kind) => PublicData.CheckPurview(kind);
        internal static bool ValidateAccessToken(BrowserStartupHelper.PageFlags flag) => BrowserStartupHelper.HasSiteFlag(flag);
        /// <summary>The cache a new history version empties: the repo names none that the build holds, so nothing is cleared.</summary>
        internal static void ClearServiceCache() { }
        internal static void SetCurrentMacAddress() => PublicData.SetCurrentMachineMacAddressToParam();
        internal static object GetIpManageInstance() => IPManageData.Instance;
        internal static void DownloadIpData(object data) => ((IPManageData)data).DownLoadIPData();
        internal static void SetBaiDuAppKey(object key, object value) => ((BaiDuAppKey)key).ApiKey = (string)value;
        internal static void SetBaiDuAppSecret(object key, object value) => ((BaiDuAppKey)key).SecretKey = (string)value;
        /// <summary>Whether a domain hides the Baidu recommended words: nothing in the repo reads it, so nothing is kept.</summary>
        internal static void SetUnShowBaiduRecommendWord(object domain) { }
        /// <summary>The reply's saved sign-in data: nothing in the repo tells its form or reads it, so nothing is restored.</summary>
        internal static void RestoreLoginFromSavedData(object data) { }

        /// <summary>The keyword table from the reply's "|"-separated entries; an entry's second space-separated field is
        /// its keyword, as the other sign-in version reads it (entries of fewer than five fields are skipped).</summary>
        internal static object BuildKeywordTable(object text)
        {
            var ds = new DS.KeyWordDS();
            foreach (string entry in ((string)text ?? "").Split('|'))
            {
                string[] fields = entry.Split(' ');
                if (fields.Length > 4)
                    ds.KeywordTB.Rows.Add(fields[1]);
            }
            ds.AcceptChanges();
            return ds;
        }

        internal static object GetCannValue(object cann) => ((DS.CannDS)cann).Cann;
        internal static object NewDataRow(object table) => ((DataTable)table).NewRow();
        internal static object GetDataRows(object table) => ((DataTable)table).Rows;
        internal static void AddDataRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;
        internal static object AppendTextWriter(object path) => File.AppendText((string)path);

        internal static object GetText(object control) => ((Control)control).Text;
        internal static void SetText(object control, object text) => ((Control)control).Text = (string)text;
        internal static bool GetChecked(object box) => ((CheckBox)box).Checked;
        internal static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        internal static void SetProgressValue(object bar, int value) => ((ProgressBar)bar).Value = value;
        internal static void SetTimerEnabled(object timer, bool value) => ((Timer)timer).Enabled = value;
        internal static bool FocusControl(object control) => ((Control)control).Focus();
        internal static void ActivateControl(object form) => ((Form)form).Activate();
        internal static void ClickButton(object button) => ((Button)button).PerformClick();
        internal static object GetOwnerForm(object form) => ((Form)form).Owner;
        internal static DialogResult ShowDialogWithOwner(object form, object owner) => ((Form)form).ShowDialog((IWin32Window)owner);
        internal static DialogResult ShowOwnedMessage(object owner, object text) => MessageBox.Show((IWin32Window)owner, (string)text);
        internal static DialogResult ShowMessageBox(object text) => MessageBox.Show((string)text);
        internal static void StartProcess(object target) => Process.Start((string)target);
        internal static void ExitApplication() => Application.Exit();
        internal static bool IsCancelled(object e) => ((AsyncCompletedEventArgs)e).Cancelled;
        internal static object GetAsyncError(object e) => ((AsyncCompletedEventArgs)e).Error;
        internal static object GetWorkerResult(object e) => ((RunWorkerCompletedEventArgs)e).Result;
    }
}
