// What ClassificationQueryFrm (ClassificationQuery.cs, the classification query RecordsSqliteFrm.5 opens as
// ClassificationQueryFrm) uses and no file holds, written from its callers: the names RecordsSqliteFrm's wrappers read
// and set (search = recordsSearch, IsExactMatch = ExactMatch, IsBdtgReport: the Baidu-report mode flag, which this
// version keeps without a control of its own), UiStyle (the dialog font applied to the form and its inputs) and
// QueryText (the kind lists' texts: each is the text RecordsSqliteFrm's Chatkind/Startkind/Endkind_toInt read back as
// that kind; All and the archive entries are named texts the repo lacks, shown as markers).
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ClassificationQueryFrm : Form
    {
        public RecordsSearch search { get => recordsSearch; set => recordsSearch = value; }
        public bool IsExactMatch { get => ExactMatch; set => ExactMatch = value; }
        public bool IsBdtgReport { get; set; }
    }

    internal static class UiStyle
    {
        internal static Font DialogFont => FontHelper.GetDefaultFont();
        internal static void Apply(Control control) => FontHelper.ApplyFont(control);
    }

    internal static class QueryText
    {
        internal static string All => Properties.Resources.ResourceManager.GetString("QueryText.All");
        internal static string Archive0 => Properties.Resources.ResourceManager.GetString("QueryText.Archive0");
        internal static string Archive1 => Properties.Resources.ResourceManager.GetString("QueryText.Archive1");
        internal static string Archive2 => Properties.Resources.ResourceManager.GetString("QueryText.Archive2");
        internal const string Chatkind1 = "AND ", Chatkind2 = "OR ", Chatkind3 = "AND|", Chatkind4 = "OR|", Chatkind5 = "|AND",
            Chatkind6 = "|OR", Chatkind7 = "AND,", Chatkind8 = "OR,", Chatkind9 = ",AND";
        internal const string Startkind1 = ">= ", Startkind2 = "x", Startkind3 = "x|";
        internal const string Endkind1 = "<= ", Endkind2 = "=", Endkind3 = "= ", Endkind4 = "x", Endkind5 = "= |", Endkind6 = "x|";
    }
}
