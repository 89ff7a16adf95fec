// The rest of UCClientInFoMainPage that its pieces call and no piece holds: the designer's fields, the constructor
// and load, the values its hosts set (MainFrm, RecordsSqlite), the tab dispatch, the save and report handlers, and
// the small text helpers of its visitor summary and report.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using CRM.Models;
using SolteTro.LR;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoMainPage
    {
        /// <summary>The visitor came in through Weibo (the main window sets it with IsMain).</summary>
        public bool IsWeibo { get; set; }

        /// <summary>The main window's visitor choice is dropped: the card holds no client until the next one.</summary>
        public void ClearCurrentChooseVisitorInfo()
        {
            CurrentClientInFo = null;
            CurrentClientInFoParam = null;
        }

        private BackgroundWorker loadWorker;
        private Button closeButton;
        private Button saveButton;
        private ImageList imageList;
        private Label tipLabel;
        private TabControl tabControl;
        private TabPage browserTab;
        private TabPage clientInfoTab;
        private TabPage contactTab;
        private TabPage extendTab;
        private TabPage historyTab;
        private TabPage logTab;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage taskTab;
        private UCAppendixManageView appendixView;
        private UCClientHistoryInFoView ucClientHistoryInFo;
        private UCClientInFoEdit clientInfoEdit;
        private UCClientTaskInFoView taskInfoView;
        private UCContactInFoView contactInfoView;
        private UCExtendItemInFoView extendItemView;
        private WebBrowser webBrowser;
        private IContainer components;
        private readonly BackgroundWorker bgwRevURL = new BackgroundWorker();
        private readonly BackgroundWorker bgwSumitData = new BackgroundWorker();

        /// <summary>Where the client report is posted (read from the site, see FetchRevisionUrl).</summary>
        private string RevURL;
        private bool isSaving;
        private bool isInitializing;
        private string searchKeyword;
        private object _DBPublicData => PublicData.Instance;

        // The values of the last session the report was made from, sent again for a client not in the active session.
        private string savedApplyFor, savedLastJob, savedAchievement, savedCurrSalary, savedCareer, savedFax, savedPager,
            savedDesc, savedWebSite, savedFollowState, savedUnderTaker, savedClickans;

        // Set by the hosts (MainFrm, RecordsSqlite) before LoadData.
        public ClientDoTaskManage CacheDoTaskManage { get; set; }
        public TaskConfig CurrentTaskConfig { get; set; }
        public DataSet historyCacheDS;
        public Hashtable htTel;
        public string StayTime { get; set; }
        public string WeiboProfileInfo { get; set; }
        public string SearchKey { get => searchKeyword; set => searchKeyword = value; }
        public string Refer { get; set; }
        public string UD { get; set; }
        public string FirstUrl { get; set; }
        public string FirstVtime { get; set; }
        public string BdBuyKey { get; set; }
        public string BdSearcgKey { get; set; }
        public string CurrentVtime { get; set; }
        public string IP { get; set; }
        public string VisitorLocation { get; set; }
        public string InitialOperator { get; set; }

        public UCClientInFoMainPage()
        {
            InitializeComponent();
            // The designer leaves the save button unnamed and its clicks and the tab changes unhandled.
            saveButton.Name = "Save";
            saveButton.Click += OnActionButtonClick;
            tabControl.SelectedIndexChanged += OnTabSelectedChanged;
        }

        private void UCClientInFoMainPage_Load(object sender, EventArgs e)
        {
            isInitializing = true;
            WireEvents();
            LoadData();
            isInitializing = false;
        }

        /// <summary>Shows the current client (or, with none, a new one from the visitor data) in the editor.</summary>
        public override void LoadData()
        {
            clientInfoEdit.CurrentClientInFoParam = CurrentClientInFoParam;
            clientInfoEdit.CurrentClientInFo = CurrentClientInFo;
            clientInfoEdit.CurrentOperationType = CurrentClientInFo == null ? DataOperationType.Create : CurrentOperationType;
            clientInfoEdit.IsMain = IsMain;
            clientInfoEdit.IsUseCurrentAccountForced = IsUseCurrentAccountForced;
            clientInfoEdit.LoadData();
            CheckMediaFileCount();
        }

        private void LoadClientInFoCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null) LoadData();
        }

        public override bool Save()
        {
            if (!clientInfoEdit.Save()) return false;
            CurrentClientInFo = clientInfoEdit.CurrentClientInFo;
            CurrentOperationType = DataOperationType.Update;
            return true;
        }

        /// <summary>The selected tab's view is filled for the client.</summary>
        private void Edit_TabPageChanging()
        {
            TabPage tab = tabControl.SelectedTab;
            if (tab == taskTab) SaveClientInfo();
            else if (tab == contactTab) SaveContactInfo();
            else if (tab == extendTab) SaveExtendItem();
            else if (tab == logTab) SaveAppendix();
            else if (tab == historyTab) ucClientHistoryInFo.ClientInFo = CurrentClientInFo;
        }

        private static void SetContactViewClientInFo(UCContactInFoView view, ClientInFo client) => view.CurrentClientInFo = client;
        private static void SetExtendViewRelationCode(UCExtendItemInFoView view, string code) => view.RelationCode = code;
        private static void InitExtendViewData(UCExtendItemInFoView view) => view.InitData();

        /// <summary>Saves the client, then posts the report of it.</summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (Save() && !bgwSumitData.IsBusy) bgwSumitData.RunWorkerAsync();
        }

        private void BGW_SumitData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null) MessageBox.Show(e.Result.ToString());
        }

        private void BGW_Btn_Disabled(object sender, EventArgs e) => MessageBox.Show(PublicLanResource.MessageText26);

        // Site customisations whose site ids are hidden strings: no site matches them here.
        private static bool IsTalentMode() => false;
        private static bool IsVisitorMode() => false;

        private static string ToSafeString(object value) => value == null ? string.Empty : value.ToString();
        private static string FormatPhone(string text) => Regex.Replace(text ?? string.Empty, "[^0-9+]", string.Empty);
        private static string FormatPhoneNumber(string text, bool withArea, bool masked) => FormatPhone(text);
        private static string FilterText(string text) => Regex.Replace(text ?? string.Empty, "<[^>]*>", string.Empty).Trim();
        private static bool HasStringPrefix(string text, string prefix) => (text ?? string.Empty).StartsWith(prefix);
        private static int FindStringIndex(string text, string part) => (text ?? string.Empty).IndexOf(part);
        private static int CheckIntValue(object value) => int.TryParse(Convert.ToString(value), out int i) ? i : 0;
        /// <summary>
        /// Whether the key is a Baidu message-centre address. The program's check (CustomMadeMethod.IsBaiduAppMsgCenterUrl over
        /// XstManager.CheckIsBaiduAppMsgCenterUrl) is not built yet and the platform's address pattern is in no file: no key is one.
        /// </summary>
        private static bool IsBaiduMsgCenterUrl(string url) => false;

        private static string GetUrlParam(string url, string name)
        {
            int q = (url ?? string.Empty).IndexOf('?');
            return q < 0 ? string.Empty : HttpUtility.ParseQueryString(url.Substring(q + 1))[name] ?? string.Empty;
        }

        /// <summary>The title of the client source with that ID, or the ID itself when none has it.</summary>
        private static string GetSourceName(string sourceId) => CacheDataMange.SourceInFoManageModel.GetByID(sourceId)?.Title ?? sourceId;

        /// <summary>The numbers the company called from, kept in the phone table (a list or comma-separated text).</summary>
        private static string[] GetCallHistory(string company, string tel, string toPhone, DateTime from, DateTime to, Hashtable table)
        {
            object value = table == null || company == null ? null : table[company];
            return value as string[] ?? (value == null ? new string[0] : value.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        // The captions of the visitor summary are hidden strings: markers stand in for them.
        private static string GetProviderFirstValue() => "[str:ProviderFirst]";
        private static string GetProviderSecondValue() => "[str:ProviderSecond]";
        private static string GetProviderThirdValue() => "[str:ProviderThird]";
        private static string GetProviderFourthValue() => "[str:ProviderFourth]";
        private static string GetProviderFifthValue() => "[str:ProviderFifth]";
        private static string GetProviderSixthValue() => "[str:ProviderSixth]";
        private static string GetSessionProviderValue() => "[str:SessionProvider]";
        private static string GetConfigProviderValue() => "[str:ConfigProvider]";
        private static string GetConfigSecondaryValue() => "[str:ConfigSecondary]";

        /// <summary>Each non-empty line as a list item.</summary>
        private static string ConvertToLiList(string text) =>
            string.Concat((text ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => "<li>" + l + "</li>"));

        private static string JoinValues(params string[] values) => string.Concat(values.Where(v => !string.IsNullOrEmpty(v)).Select(v => "  " + v + " "));
        private static string BuildYiAiTaoInfoHtml(string worker) => JoinValues(worker);
        private static string BuildYktInfoHtml(string partPay, bool full, string payAll) => JoinValues(partPay, full ? payAll : null);
        private static string BuildQuickAppInfo(QuickAppUserInfo info) => info == null ? string.Empty : JoinValues(Newtonsoft.Json.JsonConvert.SerializeObject(info));
        private static string BuildInfoHtml(string sex, string vip, string payAll, string price) => JoinValues(sex, vip, payAll, price);
        private static string BuildSessionInfoHtml(string mr, string firstConn, string uptime, string roomNo) => JoinValues(mr, firstConn, uptime, roomNo);

        /// <summary>The page's resource texts are not in the sources: markers stand in for them.</summary>
        private static class PublicLanResource
        {
            internal static string MessageText26 => "[res:PublicLanResource.MessageText26]";
            internal static string MessageText195 => "[res:PublicLanResource.MessageText195]";
            internal static string MessageText294 => "[res:PublicLanResource.MessageText294]";
            internal static string DBText30 => "[res:PublicLanResource.DBText30]";
        }

        private static class PublicDataConfig
        {
            internal static string TableNameMediaFileConfig => nameof(MediaFileConfig);
        }

        private static class DateTimeHelper
        {
            internal static DateTime GetNow() => DateTime.Now;
        }

        private static class TimeHelper
        {
            internal static DateTime GetCurrentTime() => DateTime.Now;
        }

        private static class Log
        {
            internal static void Write(Exception ex) => DebugLogger.debug(ex.ToString());
        }

        private static class LogHelper
        {
            internal static void MyLog(string text) => DebugLogger.debug(text);
        }

        private static class HttpUtil
        {
            /// <summary>Posts the body and returns the reply text; a failure returns "" with its message in errInfo.</summary>
            internal static string SendHttpPost(string url, string body, int timeoutSeconds, string contentType, bool useGlobalProxy,
                bool keepAlive, ref bool revict, ref string errInfo, ref string result)
            {
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = contentType;
                    req.Timeout = timeoutSeconds * 1000;
                    req.KeepAlive = keepAlive;
                    if (!useGlobalProxy) req.Proxy = null;
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
                    using (var resp = req.GetResponse())
                    using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                        result = reader.ReadToEnd();
                    return result;
                }
                catch (Exception ex)
                {
                    errInfo = ex.Message;
                    return string.Empty;
                }
            }
        }
    }
}
