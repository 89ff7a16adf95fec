// frmWXVerifyTip's helpers that its file calls and no file holds (written from their calls); its background image is
// one of the program's resources, which the repo does not hold (a blank image).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmWXVerifyTip
    {
        private static class Resources
        {
            internal static Image VeI1gHgu3Y => (Image)Properties.Resources.ResourceManager.GetObject("VeI1gHgu3Y", Properties.Resources.Culture);
        }

        private static class AppFonts
        {
            internal static Font DefaultFont => Control.DefaultFont;
        }
    }
}
