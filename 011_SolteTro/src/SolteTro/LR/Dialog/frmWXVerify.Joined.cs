// WeChatVerifyFrm's helpers that its file calls and no file holds (written from their calls). Its texts are strings
// the repo does not hold: each a marker made from its name.
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class WeChatVerifyFrm
    {
        /// <summary>The verification's purpose, which MainFrm sets before showing it; no page the dialog opens reads it.</summary>
        public string Otype { get; set; }

        private static class CommonHelper
        {
            internal static Font DefaultFont() => Control.DefaultFont;
            internal static void OpenQrcodeUrl(string url) => Process.Start(url);
        }

        private static class IconResources
        {
            internal static Icon online => Properties.Resources.online;
        }

        private static class LangResource
        {
            internal static string RescanTipText() => "[res:LangResource.RescanTipText]";
            internal static string ScanQrcodeText() => "[res:LangResource.ScanQrcodeText]";
            internal static string QrcodeValidTimeFormat() => "[res:LangResource.QrcodeValidTimeFormat]";
        }
    }
}
