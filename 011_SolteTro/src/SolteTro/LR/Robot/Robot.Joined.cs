// Helpers the keyword-robot dialogs call and no file holds, written from their calls. The messages are strings the
// repo does not hold: each returns a marker made from its name, so those texts are not shown.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    internal static class MsgStr
    {
        static string Text(string name) => "[res:MsgStr." + name + "]";
        internal static string Caption() => Text(nameof(Caption));
        internal static string KindEmpty() => Text(nameof(KindEmpty));
        internal static string MenuEmpty() => Text(nameof(MenuEmpty));
        internal static string CodeEmpty() => Text(nameof(CodeEmpty));
        internal static string ReplyEmpty() => Text(nameof(ReplyEmpty));
        internal static string CodeRepeat() => Text(nameof(CodeRepeat));
        internal static string SortError() => Text(nameof(SortError));
    }

    internal static class UIHelper
    {
        internal static Font GetDefaultFont() => PublicFunc.GetDefaultFont();
        internal static void ApplyFont(Control control) => control.Font = GetDefaultFont();
        // The language code the LngTb rows carry in LngID: the setting holds it as it is.
        internal static string GetLngCode(string lng) => lng;
    }
}
