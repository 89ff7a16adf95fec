// The dialogs' font helper, which several dialogs call under this name and no file holds (written from its callers):
// the default font of Windows Forms controls, given to a dialog or one of its controls.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public static class FontHelper
    {
        public static Font GetDefaultFont() => Control.DefaultFont;
        public static void ApplyFont(Control control) => control.Font = GetDefaultFont();
    }
}
