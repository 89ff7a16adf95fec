// Helper classes that the dialogs call under these names and no file holds, written from their callers: binary files
// of saved lists, the default font applied to a dialog and its controls, the program's folder under My Documents, and
// the dialogs' named message strings (their text is not in the repo: each comes back as a marker made from its name).
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using SolteTro.LR.Common;

namespace SolteTro.LR
{
    public static class FileClass
    {
        public static void BinarySerialize(string path, object value)
        {
            using (FileStream fs = File.Create(path)) new BinaryFormatter().Serialize(fs, value);
        }

        public static object BinaryDeserialize(string path)
        {
            using (FileStream fs = File.OpenRead(path)) return new BinaryFormatter().Deserialize(fs);
        }
    }

    public static class StyleHelper
    {
        public static System.Drawing.Font GetDefaultFont() => AppFont.DefaultFont;
        public static void ApplyGridStyle(DataGridView grid) => grid.Font = AppFont.DefaultFont;
    }

    public static class FontSetting
    {
        public static System.Drawing.Font GetFont() => AppFont.DefaultFont;
        public static void SetFont(Control control) => control.Font = AppFont.DefaultFont;
    }

    /// <summary>The program's folder under My Documents, as PublicData.SiteFolder names it.</summary>
    public static class AppInfo
    {
        public static string GetAppFolder() => Application.ProductName;
    }

    public static class Requests
    {
        public static string getwebsiteid() => Application.ProductName;
    }

    public static class LangResource
    {
        private static string Marker(string name) => "[res:" + name + "]";
        public static string LinkNamePrefix() => Marker(nameof(LinkNamePrefix));
        public static string SaveButtonText() => Marker(nameof(SaveButtonText));
        public static string NoSelectionMessage() => Marker(nameof(NoSelectionMessage));
        public static string NoRowMessage() => Marker(nameof(NoRowMessage));
        public static string InvalidUrlMessage() => Marker(nameof(InvalidUrlMessage));
        public static string InvalidUrlInputMessage() => Marker(nameof(InvalidUrlInputMessage));
    }
}
