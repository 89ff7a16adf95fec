// SetAreaHideFrm's helpers that its code calls and no piece holds (written from their callers). The setting keys,
// the URL parts and the messages are strings the repo does not hold: each comes back as a marker made from its name,
// so the load and save of these settings do not reach a real server (see README).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetAreaHideFrm
    {
        private static string Marker(string name) => "[str:" + name + "]";

        private static class FormExtension
        {
            internal static Font GetDefaultFont() => Control.DefaultFont;
            internal static string GetApiVersion() => Marker(nameof(GetApiVersion));
        }

        private static class Table
        {
            internal static class Setting
            {
                internal const string ZONE_NO_HIDE = nameof(ZONE_NO_HIDE);
                internal const string ZONE_HIDE = nameof(ZONE_HIDE);
                internal const string ZONE_HIDE_OPTION = nameof(ZONE_HIDE_OPTION);
            }
        }

        private static class Use
        {
            internal static class Urls
            {
                internal static readonly string zoneset_url = Marker(nameof(zoneset_url));
                internal static readonly string siteid_param = Marker(nameof(siteid_param));
                internal static readonly string mode_param = Marker(nameof(mode_param));
            }
        }

        private static class StatusMessage { internal static string Processing() => Marker(nameof(Processing)); }
        private static class ResultMessage
        {
            internal static string Completed() => Marker(nameof(Completed));
            internal static string Failed() => Marker(nameof(Failed));
        }
        private static class SettingMessage { internal static string Saved() => Marker(nameof(Saved)); }
    }

    internal static class SetAreaHideFrmExtensions
    {
        /// <summary>Trims what the box holds, as its Validating handlers do.</summary>
        internal static void ValidateTrim(this TextBox box) => box.Text = box.Text.Trim();
        internal static string ValidateTrim(this string text) => text.Trim();
    }
}
