// SetFloatFrm's helpers that its code calls and no piece holds (written from their callers). The lists and messages
// are strings the repo does not hold: each comes back as a marker made from its name (see README).
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetFloatFrm
    {
        private static string Marker(string name) => "[str:" + name + "]";

        private static class globClass
        {
            internal static Font GetFont() => Control.DefaultFont;
            internal static void InitTextBox(TextBox box) => box.Font = Control.DefaultFont;
            /// <summary>The language setting holds a culture name (zh-CN ...).</summary>
            internal static string GetCultureName(string lng) => lng;
            internal static void OpenUrl(string url) => Process.Start(url);
        }

        private static class SetFloatLng
        {
            internal static readonly string ShowTypeItems = Marker(nameof(ShowTypeItems));
            internal static readonly string OptTypeItems = Marker(nameof(OptTypeItems));
            internal static readonly string AlignItems = Marker(nameof(AlignItems));
            internal static readonly string Loading = Marker(nameof(Loading));
            internal static readonly string LoadMessage = Marker(nameof(LoadMessage));
            internal static readonly string NumberError = Marker(nameof(NumberError));
            internal static readonly string ImageTypeError = Marker(nameof(ImageTypeError));
            internal static readonly string Saving = Marker(nameof(Saving));
        }

        private static class CommonLng
        {
            internal static readonly string Ready = Marker(nameof(Ready));
            internal static readonly string Failed = Marker(nameof(Failed));
        }

        private static class FileLng { internal static readonly string SizeLimit = Marker(nameof(SizeLimit)) + "{0}"; }

        private static class DialogLng
        {
            internal static readonly string ReplaceFile = Marker(nameof(ReplaceFile));
            internal static readonly string Confirm = Marker(nameof(Confirm));
            internal static readonly string Uploading = Marker(nameof(Uploading));
        }
    }
}
