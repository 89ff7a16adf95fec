// The two values WeiXinHistoryMessageView's designer sets on its client page (both null) that no piece of the page holds.
namespace CRM.Manage.UC
{
    public partial class UCClientInFoMainPage
    {
        public System.Collections.Hashtable HtTel { get; set; }
        public SolteTro.LR.DS.HistoryCacheDS HistoryCacheDS { get; set; }
    }
}
