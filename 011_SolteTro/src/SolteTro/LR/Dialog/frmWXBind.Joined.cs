// WeChatBindFrm's helpers that its file calls and no file holds (written from their calls). Its texts are strings
// the repo does not hold: each a marker made from its name.
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class WeChatBindFrm
    {
        private static class UIHelper
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
            internal static void OpenUrl(string url) => Process.Start(url);
        }

        private static class LangText
        {
            internal static string BackText() => "[res:LangText.BackText]";
            internal static string ScanTipText() => "[res:LangText.ScanTipText]";
            internal static string CountdownFormat() => "[res:LangText.CountdownFormat]";
        }

        private static class AppIcons
        {
            internal static Icon online => Properties.Resources.online;
        }
    }
}
