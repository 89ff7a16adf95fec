// The site-choice texts that frmSiteListChoose shows and no file holds: strings the repo does not hold, each a marker
// made from its name.
namespace SolteTro.LR.Common
{
    internal static partial class LangText
    {
        internal static string Site => "[res:LangText.Site]";
        internal static string LoginName => "[res:LangText.LoginName]";
        internal static string PleaseSelectSite => "[res:LangText.PleaseSelectSite]";
    }
}
