// NewIntroFrm_wb's helper that its code calls and no piece holds (written from its caller): the program's folder name.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class NewIntroFrm_wb
    {
        private static class AppInfo
        {
            internal static string GetAppFolderName() => Application.ProductName;
        }
    }
}
