// frmWXVerifyHistory's helpers that its file calls and no file holds (written from their calls). Its texts are
// strings the repo does not hold: each a marker made from its name.
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmWXVerifyHistory
    {
        private static class UiHelper
        {
            internal static Font DefaultFont() => Control.DefaultFont;
            internal static void OpenUrl(string url) => Process.Start(url);
        }

        private static class UiText
        {
            internal static string StatusText() => "[res:UiText.StatusText]";
            internal static string QueryingText() => "[res:UiText.QueryingText]";
            internal static string CountdownFormat() => "[res:UiText.CountdownFormat]";
        }

        private static class AppIcons
        {
            internal static Icon online => Properties.Resources.online;
        }
    }
}
