// Shared state of PublicData that the code sets and reads and no file holds (written from its callers).
// One instance under the names callers use (Instance, Current, Default, thisMainFrm, GetMe ...); a member is static or
// instance as most of its callers use it. Sign-in (LoginFrm_New) fills the instance; logging out sets Instance to null
// and the next read makes a fresh one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class PublicData
    {
        public static Font FormFont => FontHelper.GetDefaultFont();
        static PublicData theInstance;

        public static PublicData Instance { get => theInstance ?? (theInstance = new PublicData()); set => theInstance = value; }
        public static PublicData Current => Instance;
        public static PublicData Default => Instance;
        public static PublicData thisMainFrm => Instance;
        public static PublicData main => Instance;
        public static PublicData World => Instance;
        public static PublicData staPubData => Instance;
        public static PublicData instanceCommInc => Instance;
        public static object[] lr_cfgs => new object[] { Instance };
        public static PublicData getInstance() => Instance;
        public static PublicData Getinstance() => Instance;
        public static PublicData instance() => Instance;
        public static PublicData GetCouterInstance() => Instance;
        public static PublicData GetDataInstance() => Instance;
        public static PublicData getPublicData() => Instance;
        public static PublicData ShareData() => Instance;
        public static PublicData Get() => Instance;

        /// <summary>When this session went online: records dated before it are skipped.</summary>
        public static DateTime OnlineTime;

        /// <summary>Whether the site may use the Weibo module; cleared when the server refuses it.</summary>
        public static bool WeiboPower;

        // ---- the signed-in site and operator (set by sign-in) ----
        public static string siteid;
        public static string sep = System.IO.Path.DirectorySeparatorChar.ToString();
        public string currentsessionid;
        public string serverurl;
        public string serverurl1;
        public string historyurl;
        public string sn;
        public string cookie;
        /// <summary>The WeChat authorisation pages' base address (the verify, bind and history-authorisation dialogs).</summary>
        public string oauth_url;
        /// <summary>Which sign-in window the session came from (0: the main sign-in); the history authorisation shows its second page only for others.</summary>
        public int loginwinkind;
        public static string userkey;
        public string webapp;
        public string ClientId;
        public int operatorid;
        public long quanxianint;
        public bool IsAdmin;
        public long sitepv;
        public string serverkinds;
        public string friends;
        public string[] ownerdomains;
        public string[] colorkinds0;
        public string[] colorkinds1;
        /// <summary>The colours the chat-kind icons may take, '|'-separated (fenleiForm0).</summary>
        public string colorSourceDatas;
        public string fonts;
        public string[] guestfilters;
        public string SWT_NEWFILESERVER_HOST;
        public int uploadfilemaxsize;
        public int chatendtime;
        public bool chatend_on;
        public bool chatwin_always_ssl;
        public bool history_must_wx;
        public string dingdan_url;
        public string robotname;
        public string yuyue_server;
        /// <summary>The appeal server's address (frmWELDELIAShenSu uploads to it); no sign-in piece sets it.</summary>
        public string brilador_server = "";
        public bool yiaitaouser;
        public string FaceDomainInfo;
        public string tel_id;
        public string admin_mobile;
        public DateTime expired;
        public string UpdateMsg;
        public int MMesLength;
        public int WTMax;
        public int MWTMax;
        public string weixinserver;
        public int wxmode;
        public string ydlserver;
        public string ydlcid;
        public string ydltoken;
        /// <summary>A YDL token check is under way (the telephony service's token request is hidden, so none arrives).</summary>
        public static bool YDLCheck;
        public void StartYDLCheck() => YDLCheck = true;
        public string strAudioFailToIdentify;
        /// <summary>The speech keys the server gives at sign-in; the session uses the first.</summary>
        public static List<BaiDuAppKey> baiDuAppKeyList = new List<BaiDuAppKey>();
        public BaiDuAppKey baiduAppKey => baiDuAppKeyList.Count > 0 ? baiDuAppKeyList[0] : new BaiDuAppKey();
        public static string currentusername;
        public static string logingroup;
        public static string loginuser;
        /// <summary>The signed-in operator, as SetContactFrm's worker posts it.</summary>
        public string user => loginuser;
        public static string purview;
        public static string OperatorId;
        public static string code;
        public static string upgradeurl;
        public static string UrlParam;
        /// <summary>The URL parameter the keyword robot's requests end with (the same as UrlParam).</summary>
        public static string LRServiceURL => UrlParam;
        /// <summary>The site the keyword robot's requests name (siteguid).</summary>
        public string SiteID() => siteid;
        // The keyword kinds dialog's texts: strings the repo does not hold (markers).
        public string Msg_KeyKindExists = "[res:PublicData.Msg_KeyKindExists]";
        public string Cfm_Title = "[res:PublicData.Cfm_Title]";
        public string Cfm_DelKeys = "[res:PublicData.Cfm_DelKeys]";
        public string Msg_CheckNetworkPro = "[res:PublicData.Msg_CheckNetworkPro]";
        public string Msg_AddSuccess = "[res:PublicData.Msg_AddSuccess]";
        public string Msg_UpdateSuccess = "[res:PublicData.Msg_UpdateSuccess]";
        public string Msg_DelSuccess = "[res:PublicData.Msg_DelSuccess]";
        public string Msg_ResultError = "[res:PublicData.Msg_ResultError]";
        public string Msg_Processing = "[res:PublicData.Msg_Processing]";
        public static string lastloadtime = "";
        public static string MachineCode;
        /// <summary>The live platforms' web-service base address (not in the repo: empty) and the protocol their open APIs are called with.</summary>
        public static string PublicWebServicesUrl = "";
        public static string LiveProtocol = "https";
        /// <summary>Log switches for reads of the visitor-info cache (hits and misses); off unless set.</summary>
        public static bool IsOpenGetVisitorInfoFromCacheLog, IsOpenNotGetVisitorInfoFromCacheLog;
        public static string CurrentMachineMacAddress;

        // ---- the session's data ----
        public DS.OperatorDS ods = new DS.OperatorDS();
        public DS.CannDS CannDS;
        public DS.KeyWordDS keywordds;
        public DS.ChatKindDS DSChatKind = new DS.ChatKindDS();
        /// <summary>The name of the chat kind with this id, or "" when there is none.</summary>
        public string GetChatKindText(string id)
        {
            int key;
            DS.ChatKindDS.chatkindtbRow row = int.TryParse(id, out key) ? DSChatKind.chatkindtb.FindByid(key) : null;
            return row == null ? "" : row.name;
        }
        public DataTable LngTb;
        /// <summary>City relocations: the city shown for a visitor instead of the one the IP gives.</summary>
        public DS.CityRelocationDS DSCityRelocation = new DS.CityRelocationDS();
        public string FindCityRelocation(string city) => DSCityRelocation.CityRelocation.FindBycityname(city)?.relocation ?? "";
        /// <summary>The site's chat kinds as the server and the chat-kind dialog send them: "id,name,icon|..." (sign-in).</summary>
        public void ReloadChatKind(string list)
        {
            DSChatKind.chatkindtb.Clear();
            foreach (string item in (list ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = item.Split(',');
                if (f.Length >= 2) DSChatKind.chatkindtb.Rows.Add(CheckData.Check_Int(f[0]), f[1], f.Length > 2 ? f[2] : "");
            }
        }
        /// <summary>City relocations as the server sends them at sign-in: "city,relocation|...".</summary>
        public void ReloadCityRelocation(string list)
        {
            DSCityRelocation.CityRelocation.Clear();
            foreach (string item in (list ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = item.Split(',');
                if (f.Length >= 2) DSCityRelocation.CityRelocation.Rows.Add(f[0], f[1]);
            }
        }
        /// <summary>The notice settings the server sends at sign-in: "visitor timeout|sound|pop main window".</summary>
        public void SetNoticeSetting(string value)
        {
            string[] f = (value ?? "").Split('|');
            if (f.Length < 3) return;
            NoticeVisitorTimeout = CheckData.Check_Int(f[0]);
            NoticeSound = CheckData.Check_Int(f[1]);
            NoticePopmain = CheckData.Check_Int(f[2]);
        }
        public static DataTable ServiceTypeTable;
        public static DataTable LevelTable;
        public static DataTable CategoryTable;
        public string currentIP;
        public string currentinputid;
        public string currentinputmsg;
        public int deleted_count;
        public int deleted_tcount;
        public string tempChatStyle;
        public int InviteInterval;
        public ArrayList InviteCache;
        public static Hashtable htInviteCount;
        public static Hashtable htManualReceiveRobotChatCount;
        public static Dictionary<string, string> dicKeHuOwnBaiduTranslateData;
        public static FunctionGroupDomainCache funGroupDomain = new FunctionGroupDomainCache();
        public static JObject customerRecvDomainInfo;
        public static int customerRecvDomainCount;
        public static List<KeyValuePair<string, string>> BaiduNMDataInfo;
        public static string BaiduLingYinCallBackUrlNameFlagForHistory;
        public static int ServerKeepXSTChatMinutes;

        // ---- notices and timers of the main window ----
        public int NoticeSound;
        public int NoticePopmain;
        public int NoticeVisitorTimeout;
        /// <summary>History is downloaded on its own when the operator's setting asks for it.</summary>
        public bool CanAutoDownHistory() => Properties.Settings.Default.autodownhistory;
        /// <summary>The operator's online state (the server's state code).</summary>
        public int currentstate;
        /// <summary>The newest word, online-tick and temporary-message ids synced so far (-1: none yet).</summary>
        public long maxwordid = -1, maxotick = -1, maxtmpid = -1;
        public string pollurl;
        /// <summary>Operators listed as online (a positive state) in the session's operator table.</summary>
        public int GetOnlineOperatorCount()
        {
            int n = 0;
            foreach (DS.OperatorDS.OperatortbRow row in ods.Operatortb.Rows)
                if (!(row["State"] is DBNull) && (int)row["State"] > 0) n++;
            return n;
        }
        public bool syncrm;
        public DateTime lastsyncrm;
        public bool isRefresh;
        public bool IsExitApp;
        public System.Media.SoundPlayer player = new System.Media.SoundPlayer();
        public System.Windows.Forms.Timer updatechat = new System.Windows.Forms.Timer();
        public static readonly object TimerTaskTickTaskLock = new object();
        /// <summary>Held while the local history database is read or written (one writer at a time).</summary>
        public static readonly object HistoryDbLock = new object();
        public static bool TimerTaskTickTaskState;

        // ---- switches the server and the broadcast commands set ----
        public static bool IsUseGlobalProxyValue;
        public static bool XSTOpenState;
        public static bool ByteDanceOpenState;
        public static bool BaiduNMDataState;
        public static bool IsHasBuildNodeState;
        public static bool IsHasLoadedCommitDataInfo;
        public static bool IsHasNewRobotNode;
        public static bool IsLogOutSystem;
        public static bool IsOpenYiHuiTong;
        public static bool isNeedForcePropModifyPWD;
        public static bool IsLocalHistoryDataCleanState;
        public static bool IsLocalHistoryDBFileUpgradeState;
        public static bool IsLocalHistoryDataDownloadState;
        public static bool IsOpenDealTransferChatBeforeLogOutSwitch;
        public static bool DealTransferChatBeforeLogOutUseCustomMsgFormType;
        public static bool IsOpenCleanCNameSpecialCharInfoSwitch_WhenDealNodeName;
        public static bool IsOpenCleanCNameSpecialCharInfoSwitch_WhenPoolMsg;
        public static bool IsOpenPersionalParamLog_Remind;
        public static bool IsOpenPersionalParamLog_Filter;
        public static bool IsOpenPersionalParamLog_PersionUse;
        public static bool IsOpenPersionalParamLog_HistoryPersionUse;
        public static bool IsOpenPersionalLog_RobotServerDomain;
        public static bool IsOpenPersionalLog_SWTServerInvokeInterfaceDomain;
        public static bool isRecordHeartBeatLog;
        public static bool IsOpenSyncChatDataDetailsLogWhenMondayRoutineUpgrade;

        /// <summary>Feature grants of the site (robot, audio); none is granted until the server says so.</summary>
        public static readonly AuthUse AuthUseData = new AuthUse();
        public class AuthUse
        {
            public bool IsHasAuthFlag_Robot;
            public bool IsHasAuthFlag_Audio;
        }

        /// <summary>Names and remarks edited in the history window, by company id.</summary>
        public Dictionary<string, HistoryItem> HistoryItemCache = new Dictionary<string, HistoryItem>();

        public static readonly CSAnswerTimeOutTask csAnswerTimeOutTask = new CSAnswerTimeOutTask();

        /// <summary>Kinds of record the history window searches.</summary>
        public enum RecordKind { 客户咨询消息 }

        // ---- chat kinds (DSChatKind) and operators (ods.Operatortb) ----
        /// <summary>Image name of a chat kind ("" when the kind is unknown).</summary>
        public string ChatKindImageName(string kind) => DSChatKind.chatkindtb.FindByid(CheckData.Check_Int(kind)) == null ? "" : "chatkind" + CheckData.Check_Int(kind);
        /// <summary>Text of the chat kind an image name stands for.</summary>
        public string CheckChatKindText(string imageName) => GetChatKindText((imageName ?? "").Replace("chatkind", ""));
        /// <summary>Icon of a chat kind: the first letter of its text.</summary>
        public static Image drawchatkind(string imageName)
        {
            string text = Instance.CheckChatKindText(imageName);
            return draw(text.Length > 0 ? text.Substring(0, 1) : "");
        }
        public int GetOperatorState(string name) => ods.Operatortb.FindByOperator(name) is DS.OperatorDS.OperatortbRow row && !(row["State"] is DBNull) ? (int)row["State"] : 0;
        public void SetOperatorName(string oldName, string newName)
        {
            var row = ods.Operatortb.FindByOperator(oldName);
            if (row != null) row.Operator = newName;
        }

        /// <summary>Settings by name (PublicData.Settings["name"]): a program setting of that name, else a value set here
        /// (null when none).</summary>
        public static readonly NamedSettings Settings = new NamedSettings();
        public class NamedSettings
        {
            readonly Dictionary<string, string> values = new Dictionary<string, string>();
            public string this[string name]
            {
                get
                {
                    if (Properties.Settings.Default.Properties[name] != null) return Convert.ToString(Properties.Settings.Default[name]);
                    lock (values) return values.TryGetValue(name, out string v) ? v : null;
                }
                set { lock (values) values[name] = value; }
            }
        }

        /// <summary>Site settings by numeric key (see LRSettingsCache).</summary>
        public static LRSettingsCache LRSettings_cache = new LRSettingsCache();

        /// <summary>The operator's rights masked by one right: 0 when the operator lacks it.</summary>
        public static long CheckPurview(Enum kind) => Instance.quanxianint & Convert.ToInt64(kind);
        public static long CheckOperatorPurviewForCommon(Enum kind) => CheckPurview(kind);
        public static long CheckRight(Enum kind) => CheckPurview(kind);

        /// <summary>Serial-number info the server asks for with each request.</summary>
        public string GetSNInfo() => sn;

        public static string GetSessionID() => Instance.currentsessionid;

        /// <summary>The keyword auto reply is in use when the site has keywords.</summary>
        public static bool CheckIsUseKeyWordAutoReply()
        {
            DS.KeyWordDS ds = Instance.keywordds;
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>The detailed sync log of the Monday routine upgrade is written on Mondays when switched on.</summary>
        public static bool CheckIsOpenSyncChatDataLogWhenMondayRoutineUpgrade() =>
            IsOpenSyncChatDataDetailsLogWhenMondayRoutineUpgrade && DateTime.Now.DayOfWeek == DayOfWeek.Monday;

        /// <summary>A new serial number for an upload.</summary>
        public static string GetNewLsh() => DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 10000);

        /// <summary>This client's id: made once and kept in the settings.</summary>
        public static string BuildClientDISKID()
        {
            string id = Properties.Settings.Default.ClientDISKID;
            if (string.IsNullOrEmpty(id)) { Properties.Settings.Default.ClientDISKID = id = Guid.NewGuid().ToString("N").ToUpperInvariant(); Properties.Settings.Default.Save(); }
            return id;
        }

        public static void SetCurrentMachineMacAddressToParam()
        {
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = nic.GetPhysicalAddress().ToString();
                if (nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback && mac.Length > 0) { CurrentMachineMacAddress = mac; return; }
            }
        }

        public static void WriteLog(string text) => DebugLogger.debug(text);
        public static void WriteDebug(string text) => DebugLogger.debug(text);

        /// <summary>A 16-pixel icon showing the text (a category's first letter).</summary>
        public static Image draw(string text)
        {
            var bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.Clear(Color.SteelBlue);
                g.DrawString(text ?? "", font, Brushes.White, 1f, 1f);
            }
            return bmp;
        }

        /// <summary>Writes the canned replies to their file, schema included.</summary>
        public static void WriteCann(DS.CannDS cann, string path) => cann.WriteXml(path, XmlWriteMode.WriteSchema);

        /// <summary>Reads the canned replies that WriteCann wrote.</summary>
        public static DS.CannDS ReadCann(string path)
        {
            var cann = new DS.CannDS();
            cann.ReadXml(path);
            return cann;
        }

        /// <summary>The malicious-visitor query (feydj): its condition slots (2 site, 3 words, 5 count, 9 cid/ip), search sites, range tip and language.</summary>
        public static readonly CommParameter instanceCommParameter = new CommParameter();
        public class CommParameter
        {
            public List<string> queryCondition = new List<string>();
            public System.Collections.Specialized.StringCollection siteList;
            public string tipMessage = "";
            public string language = System.Globalization.CultureInfo.CurrentUICulture.Name;
        }

        static string QueryConditionFile(string site) => System.IO.Path.Combine(SiteFolder(site ?? ""), "querycondition.txt");

        public static void InitQueryCondition() => instanceCommParameter.queryCondition = new List<string>(new[] { "", "", "", "", "", "", "", "", "", "", "", "" });

        /// <summary>Reads the site's saved query condition, if any.</summary>
        public static void LoadQueryCondition()
        {
            string file = QueryConditionFile(siteid);
            if (System.IO.File.Exists(file)) instanceCommParameter.queryCondition = new List<string>(System.IO.File.ReadAllLines(file));
        }

        /// <summary>Saves the query condition as the site's own.</summary>
        public static void RefreshSite(string site)
        {
            string file = QueryConditionFile(site);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllLines(file, instanceCommParameter.queryCondition);
        }

        /// <summary>SetOperatorFrm: the features the sign-in reply switches on (off until a reply sets them), the shop and
        /// the data flag its requests carry.</summary>
        public static bool IsOpenForbiddenLoginTimeFunc, IsOpenChangeTopic, IsOpenWaitDataFunc, IsOpenOkNgSaveFunc, IsOpenMarkedFunc, IsOpenCheckMasterFunc;
        public static string DateString = "";
        public string currentShopID = "";

        /// <summary>PermissionFrm: the signed-in operator (its code), the session key its upload carries, the system mode and
        /// install command the sign-in reply would set (none here), the empty rights value and its status texts (hidden).</summary>
        /// <summary>ViewNoteFrm's note download: the server's fields come Base64-encoded; notes of all sites are asked
        /// for (as the k33 right does). Nothing in the suite sets them.</summary>
        public static bool IsUrlBase64, IsSubmitOnResultViwer;
        public static PublicData CurrentUser => Instance;
        public string UserCode => Convert.ToString(operatorid);
        public string SessionKey = "", token = "";
        public static string SystemMode = "", InstallCommand = "", EmptyPurview = "";
        public static string ReadyText => "[str:PublicData.ReadyText]";
        public static string WaitingText => "[str:PublicData.WaitingText]";

        /// <summary>Stand-in for the language table's keyed texts (not in the repo): a marker made from the key.</summary>
        public static string GetKeyStrValue(string key) => "[str:" + key + "]";
    }
}
