// The part of TXAdvertTGManager (Tencent ad-platform lead chats) that the first commit does not hold, written from its
// callers. The helpers its request and message code calls are here; requests go to the site's server, whose paths are
// hidden strings. The platform side MainFrm calls, and the handlers that would store the platform's advert messages,
// are a STAND-IN: an ad service is not rebuilt (DEVELOPERS.md): no visitor counts as the platform's, its switches are
// off, and an advert message is not taken.
using System;
using System.Data;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    public partial class TXAdvertTGManager
    {
        public static bool isSupportToTXAdvertTGZNZXVoice;
        public static bool IsOpenSyncInputStateToTXAdvert;
        public static string AlreadyDealKeyWordInfo = "";
        public static char CurrentTXAdvertTGInfoSplit = '|';
        public static bool TecentOpenPlatformIsEnabled;
        public static DateTime TecentOpenPlatformAuthConfigData_LastRefreshTime = DateTime.MinValue;

        /// <summary>The Tencent open-platform authorisations of the site (the platform answers none here).</summary>
        public static bool GetTecentOpenPlatformAuthConfigData(string initType, out System.Collections.Generic.List<TecentOpenPlatformAuthConfigItem> list)
        {
            list = null;
            return false;
        }

        public static bool IsTXAdvertVisitor_ZNZX(DataRow row) => false;
        public static bool IsTXAdvertVisitor_SWTChat(DataRow row) => false;
        public static bool CheckIsNeedDealKeyWordByTencentInfo(string info) => false;
        public static bool IsAdvertEnabled(object info) => false;
        public static bool IsAdvertLoaded(object info) => false;
        public static bool IsAdvertVisible(object info) => false;
        public static object L7YyLmWvDo1(object value) => "";
        public static object WCwyLx03kv6(object value) => "";
        public static void Post(object param) { }
        public static string GetTGVisitorSourceName(string value, bool isLandingPage) => "";
        public static bool IsMatch(object a, object b) => false;
        public static object GetValue(object value) => "";
        public static bool IsTxAdvertMatch(object a, object b) => false;
        public static object GetTxAdvertValue(object value) => "";
        public static object GetTxAdvertData(object value) => "";
        public static object ResolveValue(object value) => "";

        private static bool HandleBasicAdvert(string tgDate, string id, string ver, string ch, string deleteCh, string initDate, string time) => false;
        private static bool HandleAdvertDetails(string tgDate, string id, string ver, string ch, string deleteCh, string initDate, string time,
            string adId, string cpCode, string subTitle, string prgId, string remark) => false;
        private static bool HandleAdvertTargets(string tgDate, string id, string ver, string ch) => false;
        private static bool HandleAdvertSchedule(string reqTimes, string day, string id, string channelCode, string programId, string timeSeg) => false;
        private static bool HandleAdvertMedia(string tgDate, string channelCode, string adId, string time, string programId) => false;

        private static class TXTransProgramHelper
        {
            public static bool IsNullOrEmpty(object value) => value == null || value.ToString().Length == 0;
        }

        private static class JsonConvertHelper
        {
            public static object DeserializeObject(string json) => JsonConvert.DeserializeObject(json);
        }

        private sealed class LogWriter
        {
            public static readonly LogWriter Instance = new LogWriter();
            public void Write(string text) => DebugLogger.debug(text);
        }

        private static string BaseUrl => PublicData.Instance.serverurl;
        private static object GetCurrentAccount() => Properties.Settings.Default;
        private static string GetAccountId(object account) => ((Properties.Settings)account).websiteid;
        private static string GetAccountKey(object account) => ((Properties.Settings)account).loginname;
        private static object GetMachineInfo() => PublicData.MachineCode;
        private static string GetMachineCode(object info) => (string)info;
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static string FormatTime(DateTime time) => time.Ticks.ToString();
        private static bool IsEmpty(string text) => string.IsNullOrEmpty(text);
        private static int GetIntFromObject(object value) => CheckData.Check_Int(value);
        private static void WriteLog(string text) => DebugLogger.debug(text);
        /// <summary>A token is usable when it is not empty.</summary>
        private static string GetValidToken(string token) => token ?? "";

        /// <summary>Posts the JSON body to the address and returns the answer; "" when the request fails (the two flags are named nowhere).</summary>
        private static string HttpPost(string url, string body, bool flag1, bool flag2)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return client.UploadString(url, body);
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return "";
            }
        }
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetSharedState() => "[str:SessionProvider.GetSharedState]";
    }
}
