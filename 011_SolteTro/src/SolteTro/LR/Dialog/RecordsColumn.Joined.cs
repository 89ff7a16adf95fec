// RecordsColumnFrm's hosts that its code calls and no piece holds: the dialog font; the column titles and prompts
// (named texts not in the repo: each comes back as a marker made from its name); the site's edition (not in the
// repo either: a marker); and the optional features of the site, granted by the server's licence, none here.
using System.Drawing;
using SolteTro.LR.Common;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsColumnFrm
    {
        // No brackets: the column names go into the list's LIKE filter, where brackets would be a pattern.
        private static string Text(string name) => "res:" + name;

        /// <summary>The default statistic columns (what a reset loads), for the record screens.</summary>
        public static TextDS.textsDataTable GetDefaultList()
        {
            using (RecordsColumnFrm form = new RecordsColumnFrm())
            {
                form.LoadDefaultColumns();
                return form.textDS1.texts;
            }
        }

        private static class SystemConfig
        {
            internal enum Feature { ExtraColumn, OperatorColumn }
            internal static Font DefaultFont() => AppFont.DefaultFont;
            internal static bool HasFeature(Feature feature) => false;
        }

        private static class AppInfo
        {
            internal static string Edition() => Text(nameof(Edition));
        }

        private static class ExtraText
        {
            internal static string ColumnName() => Text("ExtraColumnName");
        }

        private static class LangText
        {
            internal static string ColumnName1() => Text(nameof(ColumnName1));
            internal static string ColumnName2() => Text(nameof(ColumnName2));
            internal static string ColumnName3() => Text(nameof(ColumnName3));
            internal static string ColumnName4() => Text(nameof(ColumnName4));
            internal static string ColumnName5() => Text(nameof(ColumnName5));
            internal static string ColumnName6() => Text(nameof(ColumnName6));
            internal static string ColumnName7() => Text(nameof(ColumnName7));
            internal static string ColumnName8() => Text(nameof(ColumnName8));
            internal static string OperatorColumnName() => Text(nameof(OperatorColumnName));
            internal static string OperatorColumnText() => Text(nameof(OperatorColumnText));
            internal static string UserColumnName() => Text(nameof(UserColumnName));
            internal static string EditColumnTitle() => Text(nameof(EditColumnTitle));
            internal static string AddColumnTitle() => Text(nameof(AddColumnTitle));
            internal static string ResetColumnsCaption() => Text(nameof(ResetColumnsCaption));
            internal static string ResetColumnsPrompt() => Text(nameof(ResetColumnsPrompt));
        }
    }
}
