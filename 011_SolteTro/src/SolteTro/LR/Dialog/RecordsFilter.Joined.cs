// RecordsFilterFrm's helper that no piece holds: the dialog and input fonts.
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsFilterFrm
    {
        private static class FormFonts
        {
            internal static Font DefaultFont => AppFont.DefaultFont;
            internal static void ApplyInputFont(Control control) => control.Font = AppFont.DefaultFont;
        }
    }
}
