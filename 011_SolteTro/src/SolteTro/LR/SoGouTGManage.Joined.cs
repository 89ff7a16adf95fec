// The part of SoGouTGManage (the Sogou ad platform's lead chats) that the first commit does not hold, written from its
// callers. The helpers its request code calls are here (several stand under other names in its pieces: the record
// handlers' Forward* calls are the request methods of SoGouTGManage.3/.4); field names and the server's address are
// hidden strings. The platform side MainFrm and the hosted robot call is a STAND-IN: an ad service is not rebuilt
// (DEVELOPERS.md): no visitor counts as the platform's, its switches are off and notices to it send nothing.
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class SoGouTGManage
    {
        public static bool isSupportToSoGouTGZNZXVoice;
        public static bool IsOpenSyncInputStateToSoGou;
        public static string AlreadyDealKeyWordInfo = "";
        public static char CurrentSoGouTGInfoSplit = '|';

        public static bool IsSoGouTGVisitorSoGouZNZX(DataRow row) => false;
        public static bool IsSoGouTGVisitorSwtChat(DataRow row) => false;
        public static bool CheckIsNeedDealKeyWordBySoGouInfo(string info) => false;
        public static string SoGouVisitorExplanInfoForShiShiChat(bool encodeType, string first, string second, string third, string fourth,
            string fifth, string sixth, string seventh, bool isLandingPage) => "";
        public static object mogF6cZFBrS(object value) => "";
        public static object tlLF63onlZB(object value) => "";
        public static void HandleGroup(object data) { }
        public static void HandleItem(object data) { }
        public static void HandleList(object data) { }
        public static void HandleRecord(object data) { }
        public static void PostRichTextMsg(object param) { }
        public static void InformCallbackFAQ(object param) { }
        public static string GetTGVisitorSourceName(string value, bool isLandingPage) => "";
        public static string GetChannelNameByChannelType(string channelType) => "";
        public static bool CheckIsHasSoGouJianZhanDomain(string domain) => false;
        public static string SoGouVisitorExplanInfo(bool encodeType, string a, string b, string c, string d, string e, string g, string h,
            bool isLandingPage) => "";
        public static string SoGouVisitorExplanInfoForHistory(bool encodeType, string a, string b, string c, string d, string e, string g,
            string h, bool isLandingPage) => "";
        public static bool IsMatch(object a, object b) => false;
        public static bool IsSoGouMatch(object a, object b) => false;
        public static object GetSoGouValue(object value) => "";
        public static object GetSoGouData(object value) => "";
        public static object GetTgValue(object value) => "";
        public static object GetValue(object value) => "";
        public static object ResolveValue(object value) => "";
        private static object BuildSignedQuery(object a, object b, object c, object d) => "";

        public static string GetMd5Value(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "").ToLower();
        }

        public static string GetHrefValueFromALabel(string html)
        {
            Match m = Regex.Match(html ?? "", "<a[^>]*\\shref\\s*=\\s*[\"']?([^\"'\\s>]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }

        private static void ForwardFirstRecord(object a, object b, object c, object d) => SendErrorReport(a, b, c, d);
        private static object ForwardSecondRecord(object a, object b, object c, object d, int mode, object e, object g, object h, object i)
            => FetchWithRetry(a, b, c, d, mode, e, g, h, i);
        private static object ForwardThirdRecord(object a, object b, object c, object d, object e) => BuildSignedRequest(a, b, c, d, e);

        /// <summary>The content goes as it is.</summary>
        private static object DecodeText(object value) => value;
        /// <summary>The request's signature: the MD5 of the signed values.</summary>
        private static object LookupKeyText(object text) => GetMd5Value((string)text);

        /// <summary>The client code each request carries is the program's version.</summary>
        private static string GetClientCode() => Application.ProductVersion;
        private static string GetMachineCode() => Application.ProductVersion;
        private static string GetClientToken() => Application.ProductVersion;

        private static bool IsNullOrEmptyText(object text) => string.IsNullOrEmpty((string)text);
        private static bool IsEmptyText(object text) => string.IsNullOrEmpty((string)text);
        private static object IntToText(int value) => value.ToString();
        private static object ConcatText(object a, object b) => string.Concat((string)a, (string)b);
        private static object GetExceptionMessage(object ex) => ((Exception)ex).Message;
        private static object GetExceptionText(object ex) => ((Exception)ex).Message;
        private static object GetErrorLocation(object ex) => ((Exception)ex).ToString();
        private static void WriteLog(object text) => DebugLogger.debug((string)text);
        private static void WriteLogText(object text) => DebugLogger.debug((string)text);
        private static void WriteErrorLog(object text) => DebugLogger.debug((string)text);

        private static class MessageBoxs
        {
            public static void ShowSuccess(string text) => MessageBox.Show(text);
        }
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetInstance() => "[str:SessionProvider.GetInstance]";
    }
}
