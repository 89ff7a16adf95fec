// RecordsFilterFrm_Ext's helper that its constructor calls and no piece holds: the dialog font applied to it and its boxes.
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsFilterFrm_Ext
    {
        private static class GUI
        {
            internal static Font DefaultFont => AppFont.DefaultFont;
            internal static void Decorate(Control control) => control.Font = AppFont.DefaultFont;
        }
    }
}
