// GuestFilterFrm's helpers that its code calls and no piece holds (written from their callers). The message text is
// a resource the repo lacks, so it comes back as the resources' marker.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class GuestFilterFrm
    {
        private static class UIStyle
        {
            internal static Font GetDialogFont() => Control.DefaultFont;
            internal static void SetupTextBox(TextBox box) => box.Font = GetDialogFont();
        }

        private static class Messages
        {
            internal static string GetNumberErrorText() => Properties.Resources.ResourceManager.GetString("NumberError");
        }
    }
}
