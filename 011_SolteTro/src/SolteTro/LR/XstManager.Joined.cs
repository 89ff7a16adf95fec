// STAND-IN for the Baidu lead/chat ad platform (XST) side of XstManager, which the first commit does not hold: it is an
// ad service, so it is not rebuilt (DEVELOPERS.md). The members MainFrm and XstManager's own helpers call are here, in
// the shapes their callers use; no visitor counts as the platform's, its switches are off, requests to it answer
// nothing and its texts are empty. The two plain helpers it names (MD5 of a text, the href of an <a> tag) do their work.
using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SolteTro.LR
{
    public partial class XstManager
    {
        public static bool isOpenBaiduTGInvite;
        public static bool isOpenRevisitAll;
        public static bool isBaiduSupportToBaiduVoice;
        public static bool isAllowAwakeOperatorCloseChat;
        public static bool IsOpenSyncInputStateToBaidu;
        public static bool isSendQuickAppQrcodeMsgToBaidu;
        public static int XstReVisitIntervalTime;
        public static string defaultXSTAwakeFlag = "";
        public static string AlreadyDealKeyWordInfo = "";
        /// <summary>The platform's resource domain (ExcelPDF2.Main's export page links to it): none here.</summary>
        public static string xstResourceDomain = "";
        public static object ResolveXstValue(object value) => "";
        public static object ResolveXstKey(object value) => "";
        public static DateTime baiduNMDataLastRefreshTime = DateTime.MinValue;
        public static int baiduNMDataRefreshTime;
        /// <summary>The platform's face codes and their images.</summary>
        private static readonly Hashtable XSTFace = new Hashtable();

        public static bool IsXSTVisitor(DataRow row) => false;
        public static bool IsXSTAwakeVisitor(DataRow row) => false;
        public static bool IsAllowKFAutoMsgCheck(DataRow row) => false;
        public static bool IsXSTVisitor_SWT(DataRow row) => false;
        public static bool IsXSTVisitor_ZNZX(DataRow row) => false;
        public static bool IsXSTVisitor_ZNZX_New(DataRow row) => false;
        public static bool IsXSTVisitor_ZNZX_Old(DataRow row) => false;
        public static bool IsBaiduSupportInvite(DataRow row) => false;
        public static bool CheckIsBaiduAppMsgCenterUrl(string url) => false;
        public static bool CheckIsNeedDealKeyWordByBaiduInfo(string info) => false;

        public static string GetXstVisitorChannel(string value) => "";
        public static string GetXstValue(object value, bool isLandPage) => "";
        public static object GetXstData(object value) => "";
        public static string GetBaiduVisitorMsgIDShowInfo(int visitorMsgID) => "";
        public static string CreateBaiduVisitorMsgIDShowInfo(int visitorMsgID, string text) => "";
        public static string CreateBaiduRecommendWordsShowInfo() => "";
        public static string XstVisitorExplan_SWTZX_Before(bool encodeType, bool isLandingPage) => "";
        public static string XstVisitorExplan_SWTZX_After(bool encodeType, string a, string b, string c, string d, string e, string g, string h,
            string i, string k, bool isLandingPage) => "";
        public static object MK6y7bfvLPV(object value) => "";
        public static object BDIy7n6LbKg(object value) => "";
        public static string GetXstVisitorSourceName(string value, bool isLandingPage) => "";
        public static string GetXstVisitorAwakeInfo(string value) => "";
        public static string GetBaiduTGSourceKindName(string kind) => "";
        public static string GetBaiduTGProductKindName(string kind, string product) => "";
        public static string CreateBaiduNMDataForDB(bool isContainNMProduct, int nmProductCount, bool isContainNMCoupon, int nmCouponCount,
            bool isContainNMAnLi, int nmAnLiCount) => "";
        public static object GetManagerValue(object value) => "";
        public static object GetValue(object a, object b) => "";
        public static object ResolveValue(object value) => "";
        public static object cEgy7CxvKSR(object value, bool flag) => "";
        public static object zVky7vj4bQi(object value) => "";

        internal static object SendKfMsg(HttpRequestPM pm) => "";
        internal static object SendKFInfo(HttpRequestPM pm) => "";
        internal static object SendMarkMsg(HttpRequestPM pm) => "";
        internal static object SendInviteMsg(HttpRequestPM pm) => "";
        internal static object SendCSInputStateMsg(HttpRequestPM pm) => "";
        internal static object BuildPartsResponse(HttpRequestPM pm) => "";
        internal static object BuildSessionResponse(HttpRequestPM pm) => "";
        internal static void StopChat(HttpRequestPM pm) { }
        internal static void StopRobotAutoMsg(HttpRequestPM pm) { }
        public static void SendTuoGuanRobotMsg(object param) { }
        public static void BaiduNMDataRefresh()
        {
            baiduNMDataLastRefreshTime = DateTime.Now;
        }

        public static string GetMd5Value(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        private static object ComputeHashString(object text) => GetMd5Value((string)text);

        public static string GetHrefValueFromALabel(string html)
        {
            Match m = Regex.Match(html ?? "", "<a[^>]*\\shref\\s*=\\s*[\"']?([^\"'\\s>]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }
    }
}
