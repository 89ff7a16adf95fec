// The site-exchange command's name that the site manager (MultiSite/frmSiteManage) prefixes its log lines with; no file
// holds it, so it is named here.
namespace SolteTro.LR
{
    public partial class PublicData
    {
        public static string cmd_dysnSite2 = "dysnSite2";
    }
}
