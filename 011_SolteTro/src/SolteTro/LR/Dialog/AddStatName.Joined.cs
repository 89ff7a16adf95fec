// AddStatName's hosts that its code calls and no piece holds: the dialog font; the statistic kinds' names and the
// messages (named texts not in the repo: each comes back as a marker made from its name); and the optional modules of
// the site, granted by the server's licence, none here.
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class AddStatName
    {
        private static string Text(string name) => "[res:" + name + "]";

        private static class AppEnv
        {
            internal enum Module { StatKind7, StatKind8, StatKind14 }
            internal static Font UiFont() => AppFont.DefaultFont;
            internal static void ApplyInputStyle(Control control) => control.Font = AppFont.DefaultFont;
            internal static bool HasModule(Module module) => false;
        }

        private static class CustomStatTexts
        {
            internal static string CustomKind() => Text(nameof(CustomKind));
        }

        private static class StatTexts
        {
            internal static string Kind0() => Text(nameof(Kind0));
            internal static string Kind1() => Text(nameof(Kind1));
            internal static string Kind2() => Text(nameof(Kind2));
            internal static string Kind3() => Text(nameof(Kind3));
            internal static string Kind4() => Text(nameof(Kind4));
            internal static string Kind5() => Text(nameof(Kind5));
            internal static string Kind6() => Text(nameof(Kind6));
            internal static string Kind7() => Text(nameof(Kind7));
            internal static string Kind8() => Text(nameof(Kind8));
            internal static string Kind10() => Text(nameof(Kind10));
            internal static string Kind11() => Text(nameof(Kind11));
            internal static string Kind13() => Text(nameof(Kind13));
            internal static string NameEmpty() => Text(nameof(NameEmpty));
            internal static string NameExists() => Text(nameof(NameExists));
            internal static string NameHasSeparator() => Text(nameof(NameHasSeparator));
            internal static string NoColumnChecked() => Text(nameof(NoColumnChecked));
        }
    }
}
