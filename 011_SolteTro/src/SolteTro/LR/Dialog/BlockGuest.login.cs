// BlockGuestFrm's helpers that its code calls and no file holds (written from their callers): the dialogs' font, the
// program's folder under My Documents, the opening of the written page, and the page's template texts, which the repo
// does not hold (each comes back as a marker made from its name).
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class BlockGuestFrm
    {
        private static class App
        {
            internal static Font GetFont() => SolteTro.LR.Common.AppFont.DefaultFont;
            internal static void ShowHtml(string path) => Process.Start(path);

            internal static class Template
            {
                internal static class Api
                {
                    private static string Marker(string name) => "[res:Template.Api." + name + "]";
                    internal static string User_BlockGuestTip() => Marker(nameof(User_BlockGuestTip));
                    internal static string User_YKTFormCss() => Marker(nameof(User_YKTFormCss));
                    internal static string User_YKTContentHead() => Marker(nameof(User_YKTContentHead));
                }
            }
        }

        /// <summary>The program's folder under My Documents, as PublicData.SiteFolder names it.</summary>
        private static class AppPaths
        {
            internal static string DataFolderName() => Application.ProductName;
        }
    }
}
