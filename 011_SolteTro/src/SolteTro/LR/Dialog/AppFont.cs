// The program's default dialog font, which the dialogs read under these names and no file holds (written from its
// callers): the system's default font for Windows Forms controls.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Common
{
    public static class AppFont
    {
        public static Font Default => Control.DefaultFont;
        public static Font DefaultFont => Control.DefaultFont;
        public static Font GetDefaultFont() => Control.DefaultFont;
    }
}
