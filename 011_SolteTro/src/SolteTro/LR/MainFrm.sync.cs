// What the site manager (MultiSite/frmSiteManage, MainForm2's dialog, pointed at MainFrm) calls on the main window and
// no piece holds, written from its calls: the text boxes' font, and the title refresh after the site list changed (the
// title as MainFrm sets it at sign-in, MainFrm.16).
using System.Drawing;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        public static Font FontForTextBox => SolteTro.LR.Common.AppFont.DefaultFont;

        public void ReSetWinText() => Text = string.Concat(GetRemoteServiceData(), LookupById(70694), GetWebsiteId(GetSettingsDefault()));
    }
}
