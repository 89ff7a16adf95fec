// frmSetPriPhoneNumber's helpers that its code calls and no piece holds (written from their callers): the dialog font
// and the language of requests; its messages are strings the repo does not hold and come back as markers.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmSetPriPhoneNumber
    {
        private static class LanguageHandle
        {
            internal static Font changeControlStyle(string key, Font font) => Control.DefaultFont;
            internal static void changeControlStyle(TextBox box) => box.Font = Control.DefaultFont;
            internal static string getString(string key) => "[res:" + key + "]";
            internal static string getLanguage() => CultureInfo.CurrentUICulture.Name;
        }
    }
}

namespace SolteTro.LR.Res
{
    internal static partial class ParamsSetting
    {
        internal static string sNumber => "[res:ParamsSetting.sNumber]";
    }
}
