// UpdateFansInfoFrm's font helper that its constructor calls and no piece holds (written from its caller).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class UpdateFansInfoFrm
    {
        private static class LocalInfo
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
        }
    }
}
