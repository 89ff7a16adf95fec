// SetSoundFrm's members that MainFrm and the form call and no piece holds (written from their callers).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetSoundFrm
    {
        /// <summary>Set by MainFrm from the site's robot licence before the form is shown.</summary>
        public bool IsOpenRobot { get; set; }

        private static class AppFonts
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
        }
    }
}
