// The contact details found in a visitor's messages, stored as JSON beside the chat record and handed to the
// CRM client card (ClientInFoParam.VisitorContactInfoFromMsg); written from the members its readers use.
namespace SolteTro.LR
{
    public class ModVisitorContactInfoFromMsg
    {
        public string MobilePhone { get; set; }
        public string LandlineTelephone { get; set; }
        public string QQNum { get; set; }
        public string WeiXinNum { get; set; }
        public string BaiduZhongJianHao { get; set; }
        public string BaiduLingYinUrl { get; set; }
    }
}
