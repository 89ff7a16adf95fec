// The part of UCTGManager (the UC/Shenma ad platform's lead chats) that the first commit does not hold, written from its
// callers. The helpers its request code calls are here. The platform side MainFrm calls is a STAND-IN: it is an ad
// service, so it is not rebuilt (DEVELOPERS.md): no visitor counts as the platform's, its switches are off and the
// notices to it send nothing. The posted field names and the server's address are hidden strings.
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class UCTGManager
    {
        public static bool isSupportToUCTGZNZXVoice;
        public static bool IsOpenSyncInputStateToUC;
        public static string AlreadyDealKeyWordInfo = "";
        public static char CurrentUCTGInfoSplit = '|';

        public static bool IsUCTGVisitorSwtChat(DataRow row) => false;
        public static bool IsUCTGVisitorZNZX(DataRow row) => false;
        public static bool IsAllowKFAutoMsgCheck(DataRow row) => false;
        public static object KcxyGg4cTJj(object value) => "";
        public static object PuyyG6m2lyB(object value) => "";
        public static void SendMessage(object info) { }
        public static void NotifyPlatform(object info) { }
        public static void SubmitRequest(object info) { }
        public static void ReportStatus(object info) { }
        public static void ResetSession(object info) { }
        public static void CloseSession(object info) { }
        public static void Post(object param) { }
        public static string GetTGVisitorSourceName(string value, bool isLandingPage) => "";
        public static string GetChannelNameByChannelType(string channelType) => "";
        public static bool CheckIsNeedDealKeyWordByUCInfo(string info) => false;
        public static bool IsMatch(object a, object b) => false;
        public static object GetUcTgValue(object value) => "";
        public static object GetUcTgData(object value) => "";
        public static object GetValue(object value) => "";
        public static object ResolveValue(object value) => "";

        /// <summary>The reply-to-six-fields request is SendRequest; the five-field one is SendSignedRequest.</summary>
        private static object SendAlternateRequest(object a, object b, object c, object d, object e, object g) => SendRequest(a, b, c, d, e, g);

        private static object SendFiveFieldRequest(object a, object b, object c, object d, object e)
        {
            SendSignedRequest(a, b, c, d, e);
            return null;
        }

        /// <summary>The payload goes as it is.</summary>
        private static object ProcessSingleValue(object value) => value;

        /// <summary>The request's signature: the MD5 of the signed values.</summary>
        private static object ForwardedHelper(object text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes((string)text))).Replace("-", "").ToLower();
        }

        internal static object ParseJson(object text) => JObject.Parse((string)text);
        internal static int GetJsonCount(object json) => ((JObject)json).Count;
        internal static object GetJsonValue(object json, object key) => ((JObject)json)[(string)key];
        internal static object ToText(object value) => value == null ? "" : value.ToString();
        internal static bool IsNullOrEmptyText(object text) => string.IsNullOrEmpty((string)text);
        internal static object ConcatText(object a, object b) => string.Concat((string)a, (string)b);
        internal static object GetExceptionMessage(object ex) => ((Exception)ex).Message;
        internal static object GetExceptionDetail(object ex) => ((Exception)ex).ToString();
        internal static void WriteLog(object text) => DebugLogger.debug((string)text);

        /// <summary>The posted field names of the request versions in UCTGManager.2.cs.</summary>
        private const string CodeProduct = "CodeProduct", websiteKey = "websiteKey", urlName = "urlName", mvId = "mvId", paSrc = "paSrc",
            paToken = "paToken", paType = "paType", id = "id", key = "key", provider = "provider", mt = "mt", spUID = "spUID",
            spDomain = "spDomain", PType = "PType";
        private static readonly string Err = (string)LoadString(866306);

        /// <summary>The status texts the requests return.</summary>
        private static class LVD_Status
        {
            public const string OK = "OK", MD5_Not_Found = "MD5_Not_Found", Response_Data_Error = "Response_Data_Error", Except = "Except";
        }

        /// <summary>The request kinds' server address (a hidden string).</summary>
        private static class Method
        {
            public static readonly string ServerUrl = (string)LoadString(866514);
        }
    }
}
