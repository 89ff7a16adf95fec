// Keyword's constructor: the part holds its handlers but nothing that creates the object or registers
// them; each is registered under its own name, as GetOperationLog does.
namespace ZalneZo
{
    partial class Keyword
    {
        private frmMain pForm;

        internal Keyword(frmMain parentForm)
        {
            pForm = parentForm;
            AddFunction("GetPubkeywordSiteid").Execute += GetPubkeywordSiteid;
            AddFunction("ImportKeyword").Execute += ImportKeyword;
            AddFunction("NewImportKeyword").Execute += NewImportKeyword;
            AddFunction("DeleteCategories").Execute += DeleteCategories;
            AddFunction("GetKeywordLog").Execute += GetKeywordLog;
            AddFunction("DeleteKeywordLog").Execute += DeleteKeywordLog;
            AddFunction("BatchDeleteKeywordLog").Execute += BatchDeleteKeywordLog;
            AddFunction("UpdatekeyWordLogstate").Execute += UpdatekeyWordLogstate;
            AddFunction("GetreKeywordCount").Execute += GetreKeywordCount;
            AddFunction("SearchKeyWord").Execute += SearchKeyWord;
            AddFunction("BatchKeyWord").Execute += BatchKeyWord;
            AddFunction("UpdatePubCategories").Execute += UpdatePubCategories;
            AddFunction("AddPubCategoriesSpeech").Execute += AddPubCategoriesSpeech;
            AddFunction("EditPubCategoriesGeneralSpeech").Execute += EditPubCategoriesGeneralSpeech;
            AddFunction("DeletePubSiteCategoriesSpeech").Execute += DeletePubSiteCategoriesSpeech;
            AddFunction("BatchDeleteOrderKeyWord").Execute += BatchDeleteOrderKeyWord;
            AddFunction("ChangePubCategories").Execute += ChangePubCategories;
            AddFunction("AddClosepubKeyword").Execute += AddClosepubKeyword;
            AddFunction("DelClosepubKeyword").Execute += DelClosepubKeyword;
            AddFunction("BatchClosePubKeyword").Execute += BatchClosePubKeyword;
        }

        // Page and account helpers of KeywordAnswerAdd, and the same helpers under Keyword.12's names.
        // GetText and YvpaZtW7q6iqcgC6RPj are hidden-string lookups: STAND-INS returning a marker made from
        // the id (nothing decoded).
        internal static string GetText(int id) => "[str:" + id + "]";
        internal static string YvpaZtW7q6iqcgC6RPj(int id) => GetText(id);
        private static WB.Account GetCurrentAccount() => WB.LoginInstancePublic.accountInfo;
        private static string GetAccountId(WB.Account account) => account.AccountRefId;
        private static WB.LoginInstance SmmC7NWkFgBTO0NLtLc() => WB.LoginInstancePublic;
        private static WB.Account Q3Pv25WgC7er1jeTFr5(WB.LoginInstance login) => login.accountInfo;
        private static string Gt6tGmW3VHQ4t1TJPms(WB.Account account) => GetAccountId(account);
        private static Net.HtmlUI.ChromiumCore.ChromiumBrowser GetChromium(frmMain form) => form.Chromium;
        private static Chromium.CfxBrowser GetBrowser(Net.HtmlUI.ChromiumCore.ChromiumBrowser chromium) => chromium.Browser;
        private static Chromium.CfxFrame GetFrame(Chromium.CfxBrowser browser, string name) => browser.GetFrame(name);
        private static void ExecuteJavascript(Chromium.CfxFrame frame, string script) => frame.ExecuteJavaScript(script);
        private static Net.HtmlUI.ChromiumCore.ChromiumBrowser kZH2HbZM5q81gh0MZHk(frmMain form) => GetChromium(form);
        private static Chromium.CfxBrowser t5k8FMZynlDa3DFRoch(Net.HtmlUI.ChromiumCore.ChromiumBrowser chromium) => GetBrowser(chromium);
        private static Chromium.CfxFrame m8GWrXZabfPVr73iNKc(Chromium.CfxBrowser browser, string name) => GetFrame(browser, name);
        private static void iKpHwsZsmDMCk1dXL67(Chromium.CfxFrame frame, string script) => ExecuteJavascript(frame, script);
        private static object jlFXn9Wup56979omqCw(Chromium.Remote.CfrV8Value value) => value?.Value;
        private static string ToErrorJson(string message) => Newtonsoft.Json.JsonConvert.SerializeObject(message);
        private static void AddOperationLog(OperationType type, OperationContent content, string message) => OperationLog.AddOperationLog(type, content, message);
        private static void akoVchZZUbKg7Hlqmge(OperationType type, OperationContent content, string message) => AddOperationLog(type, content, message);

        private void accuracyDataAnalysis(OperationType type, OperationContent content, string message) => OperationLog.AddOperationLog(type, content, message);
    }
}
