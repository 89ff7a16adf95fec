// The window font and icon frmWXLoginAuth takes from SolteTro.LR.LiveConfig, which no file holds (written from its
// calls): the default font and the program's online icon.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    internal static class LiveConfig
    {
        internal static Font GetFont() => Control.DefaultFont;
        internal static Icon online => Properties.Resources.online;
    }
}
