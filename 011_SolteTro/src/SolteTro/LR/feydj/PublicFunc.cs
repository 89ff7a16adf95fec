// The small shared helpers the IP block, IP edit and keyword screens call and no file holds, written from those
// callers: the dialogs' default font and the site's district (the server prefix its site id starts with).
using System.Drawing;

namespace SolteTro.LR
{
    public static class PublicFunc
    {
        public static Font GetDefaultFont() => SystemFonts.DefaultFont;

        public static string GetDistrict()
        {
            string site = Properties.Settings.Default.websiteid ?? "";
            return site.Length > 3 ? site.Substring(0, 3) : site;
        }
    }
}
