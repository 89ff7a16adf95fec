// SetFriendNameFrm's helpers that its code calls and no piece holds (written from their callers): the dialog font,
// the client's web-app name that PublicData holds, and the status messages, whose text is a resource the repo
// lacks (each comes back as the resources' marker).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetFriendNameFrm
    {
        private static class CommonTools
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
            internal static void SetTextBoxStyle(TextBox box) => box.Font = Control.DefaultFont;
            internal static string GetClientTag() => PublicData.Instance.webapp;
        }

        private static string Res(string name) => Properties.Resources.ResourceManager.GetString(name);

        private static class LngMsg
        {
            internal static string Loading() => Res(nameof(Loading));
            internal static string Saving() => Res(nameof(Saving));
            internal static string SaveFailed() => Res(nameof(SaveFailed));
        }

        private static class LngTip
        {
            internal static string Done() => Res(nameof(Done));
            internal static string SaveResult() => Res(nameof(SaveResult));
        }
    }
}
