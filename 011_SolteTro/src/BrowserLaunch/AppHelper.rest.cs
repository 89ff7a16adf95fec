// AppHelper's member that WaitingFrmCommon calls and no piece of AppHelper holds: the dialogs' default font (the
// program's AppFont, as the other dialogs read it).
namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        internal static System.Drawing.Font GetDefaultFont() => SolteTro.LR.Common.AppFont.DefaultFont;
    }
}
