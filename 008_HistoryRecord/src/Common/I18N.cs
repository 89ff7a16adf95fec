using System.Runtime.CompilerServices;

// Stand-in for the I18N lookup class that holds VisitorArchivesBLL's hidden strings (its page
// function names, JSON keys, SQL, URLs and messages). Nothing is decoded: each name returns a
// marker made from itself, "[I18N:name]".
namespace HistoryRecord.Common
{
    internal static class I18N
    {
        static string M([CallerMemberName] string name = null) => "[I18N:" + name + "]";

        public static string All_Bang => M();
        public static string All_RightBrackets => M();
        public static string All_Sep16 => M();
        public static string All_Sep2 => M();
        public static string All_Star => M();
        public static string VisitorTypeColor => M();
        public static string _CustomerTextOutOfDateRefrenshTry => M();
        public static string address => M();
        public static string adminnote => M();
        public static string age => M();
        public static string basic => M();
        public static string browser => M();
        public static string btn_DealSuccessToTryAgain => M();
        public static string changenaote => M();
        public static string changenewname => M();
        public static string cid => M();
        public static string cname => M();
        public static string customerdetail => M();
        public static string email => M();
        public static string empty => M();
        public static string err5718 => M();
        public static string explain => M();
        public static string firstURl => M();
        public static string guishuoperator => M();
        public static string id => M();
        public static string ip => M();
        public static string ipfrom => M();
        public static string ipfrom1 => M();
        public static string js_ShowVisitorArchives => M();
        public static string lastoperator => M();
        public static string lng => M();
        public static string loginname => M();
        public static string loginnameKey => M();
        public static string mobile => M();
        public static string monitor => M();
        public static string msg_CustomerArchivesSend_ErrSubmit => M();
        public static string msg_CustomerArchivesSend_Faild => M();
        public static string msg_CustomerArchivesSend_RefreshSubmitTry => M();
        public static string msg_CustomerArchivesSend_Success => M();
        public static string msg_CustomerArchivesSend_TryAgain => M();
        public static string name => M();
        public static string note => M();
        public static string om_SqlText_GetChat => M();
        public static string om_SqlText_GetVisitorVtime => M();
        public static string om_SqlText_GetVwebsiteTestClicks => M();
        public static string operatorList => M();
        public static string os => M();
        public static string pageurl => M();
        public static string person => M();
        public static string qq => M();
        public static string refer => M();
        public static string remark => M();
        public static string resolution => M();
        public static string result => M();
        public static string resultHeader => M();
        public static string searchEngine1 => M();
        public static string searchkey => M();
        public static string sex => M();
        public static string siteid => M();
        public static string sn => M();
        public static string sql_End => M();
        public static string submitArchivesColor => M();
        public static string successHeader => M();
        public static string successWord => M();
        public static string swtName => M();
        public static string tag => M();
        public static string tagInfo => M();
        public static string timezone => M();
        public static string tm_GetVisitorArchives => M();
        public static string tm_JSModels_HistoryDetailSystemsInit => M();
        public static string tm_JSModels_SetSearchButtonEnableDisable => M();
        public static string tm_JavascriptModel_customerarchivesaveupdate => M();
        public static string tm_JavascriptModel_gettaginfo => M();
        public static string tm_SetCustomerInfo => M();
        public static string totalchatrecord => M();
        public static string true_word => M();
        public static string url_SetCustomerInfo => M();
        public static string useragent => M();
        public static string va_EmptyResult => M();
        public static string visitcount => M();
        public static string visitorArchives => M();
        public static string visitorTypeColor => M();
        public static string visitorTypeTag_Color => M();
        public static string visitorTypeTag_End => M();
        public static string visitorTypeTag_Name => M();
        public static string visitorTypeTag_Start => M();
        public static string visitortag => M();
        public static string visitortype => M();
        public static string vtime => M();
        public static string vtimeKey => M();
        public static string vtimes => M();
        public static string webversion => M();
        public static string wxcode => M();
        public static string zero => M();
    }
}
