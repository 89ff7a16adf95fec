// frmWXSettingAuth's helpers that its file calls and no file holds (written from their calls): the script paths its
// page loads are hidden (markers); links open in the system browser.
using System.Diagnostics;

namespace SolteTro.LR.Dialog
{
    public partial class frmWXSettingAuth
    {
        private static class HtmlResource
        {
            internal static string GetJQueryPath() => "[res:HtmlResource.GetJQueryPath]";
            internal static string GetJson2Path() => "[res:HtmlResource.GetJson2Path]";
        }

        private static class LinkHelper
        {
            internal static void OpenUrl(string url) => Process.Start(url);
        }
    }
}
