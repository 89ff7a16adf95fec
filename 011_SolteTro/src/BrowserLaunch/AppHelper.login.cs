// AppHelper's members that TransferFrmForLogOut calls and no piece in the build holds. (Its operator checks are
// AppHelper.12's.)
using System.Drawing;
using System.Windows.Forms;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        /// <summary>The dialogs' default font.</summary>
        internal static Font PLxINHadtNx() => SolteTro.LR.Common.AppFont.DefaultFont;

        /// <summary>Readies a text box for typed input (the input method on, as Access.BrowserStartupHelper does).</summary>
        internal static void OsSINCWuJOt(TextBox box) => Access.BrowserStartupHelper.ApplyInputMode(box);
    }
}
