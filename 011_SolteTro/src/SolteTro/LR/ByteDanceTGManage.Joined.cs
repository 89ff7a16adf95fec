// The part of ByteDanceTGManage (the ByteDance ad platform's lead chats) that the first commit does not hold, written
// from its callers. The helpers its request code (ByteDanceTGManage.3) calls are here; field names and the server's
// address are hidden strings. The platform side MainFrm calls is a STAND-IN: an ad service is not rebuilt
// (DEVELOPERS.md): no visitor counts as the platform's and notices to it send nothing.
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR
{
    public partial class ByteDanceTGManage
    {
        public static bool IsByteDanceTGVisitor(DataRow row) => false;
        public static bool IsByteDanceTGAwakeVisitor(DataRow row) => false;
        public static object GetByteDanceData(object value) => "";
        public static object GetByteDanceValue(object value) => "";
        public static object RNXc99NfJ6j(object value) => "";
        public static object gjtc9xUMP5x(object value) => "";
        public static object ForwardToPlatform(object info) => "";
        public static void NotifyPlatform(object info) { }
        public static void ReportPlatformEvent(object info) { }
        public static void TransferVisitorToCS(object info) { }
        public static void TransferCSReceiveToRobot(object info) { }
        public static void SendMtKcMessage(object info) { }
        public static void HandleItem(object data) { }
        public static void PostSendWebMsgRobot(object param) { }
        public static string GetTGVisitorSourceName(string value, bool isLandingPage) => "";
        public static object ResolveTg(object value) => "";
        public static object ResolveTgQuery(object value) => "";
        public static object ResolveVisitor(object value) => "";
        public static object ResolveTarget(object value) => "";
        public static object ResolveValue(object value) => "";
        public static object GetValue(object value) => "";
        public static object eV9c9Zf1ebK(object value) => "";
        public static object gBmc9H4sZON(object value) => "";

        private static bool IsBlank(object value) => string.IsNullOrEmpty(Convert.ToString(value));
        private static void EnableHandlerOption(object handler, bool keepAlive) => ((HttpHandler)handler).KeepAlive = keepAlive;
        private static void SetHandlerMode(object handler, int mode) => ((HttpHandler)handler).PostMode = mode;
        private static void SetUseProxy(object handler, bool value) => ((HttpHandler)handler).IsUseGlobalDefaultWebProxy = value;
        private static void AddParameter(object handler, string key, object value) => ((HttpHandler)handler).AddPostKey(key, Convert.ToString(value));
        private static string SendRequest(object handler, string url) => ((HttpHandler)handler).GetUrl(url);
        private static bool HasFailed(object handler) => ((HttpHandler)handler).Error;

        /// <summary>The signed-in site: its id is the session key, the operator's login name its token.</summary>
        private static object GetSession() => Properties.Settings.Default;
        private static string GetSessionKey(object session) => ((Properties.Settings)session).websiteid;
        private static string GetSessionToken(object session) => ((Properties.Settings)session).loginname;
        /// <summary>The client id each request carries is the program's version, lower-cased like the other platforms'.</summary>
        private static object GetClientId() => Application.ProductVersion.ToLower();

        private static DateTime GetNow() => DateTime.Now;
        private static string ToText(object value) => Convert.ToString(value);
        private static string Concat(string a, object b) => string.Concat(a, b);
        private static string FormatText(string format, object a, object b, object c) => string.Format(format, a, b, c);
        /// <summary>Content and replies travel URL-encoded.</summary>
        private static string Normalize(object text) => HttpUtility.UrlEncode(Convert.ToString(text));
        private static object DescribeError(Exception ex) => ex.Message;
        private static void WriteLog(string text) => DebugLogger.debug(text);

        /// <summary>The request's signature: the MD5 of the signed values.</summary>
        private static object ComputeSignature(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }
    }
}
