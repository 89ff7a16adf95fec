// STAND-IN for the 360 search-ad platform's lead chats (TG360Manager), which no file holds: an ad service is not rebuilt
// (DEVELOPERS.md). The members MainFrm and the auto-transfer task call are here in the shapes they use: no visitor
// counts as the platform's, its switches are off and notices to it send nothing.
using System.Data;
using System.Text.RegularExpressions;

namespace SolteTro.LR
{
    public static class TG360Manager
    {
        public static bool is360TGZNZXSupportTo360Voice;

        public static bool Is360TGVisitor_360Chat(DataRow row) => false;
        public static bool Is360TGVisitor_360ChatNew(DataRow row) => false;
        public static bool Is360TGVisitor_SWTChat(DataRow row) => false;
        public static bool IsAllowKFAutoMsgCheck(DataRow row) => false;
        public static bool CheckIsNeedDealKeyWordByQuDaoInfo(string info) => false;
        public static string GetTGVisitorSourceName(string value, bool isLandingPage) => "";
        public static void Notify(object info) { }
        public static void SubmitRequest(object info) { }
        public static void ReportStatus(object info) { }
        public static void ResetSession(object info) { }

        /// <summary>The instruction text without its hidden paragraphs.</summary>
        public static string CleanInstructionHidePLabel(string text)
        {
            return Regex.Replace(text ?? "", "<p[^>]*display\\s*:\\s*none[^>]*>.*?</p>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
