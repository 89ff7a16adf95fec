// The names the malicious-visitor screens read Frm_SetSearchSite's result under: the site's name and its address.
namespace SolteTro.LR.feydj
{
    public partial class Frm_SetSearchSite
    {
        public string ReturnValue() => UrlName;
        public string ReturnValue2() => Url;
        public string GetSiteName => UrlName;
        public string GetSiteID => Url;
    }
}
