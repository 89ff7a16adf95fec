// SetAdvertisementFrm's helpers that its code calls and no piece holds (written from their callers): the dialog font,
// the upload size limit and the site code that sign-in stores in PublicData.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetAdvertisementFrm
    {
        private static class Share
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
            internal static void InitTextBox(TextBox box) => box.Font = Control.DefaultFont;
            internal static int GetMaxFileSize() => PublicData.Instance.uploadfilemaxsize;
            internal static string GetCode() => PublicData.code;
        }
    }
}
