// What ClassificationQueryFrm (ClassificationQuery.cs, the classification query RecordsSqliteFrm.5 opens as
// ClassificationQueryFrm) uses and no file holds, written from its callers: the names RecordsSqliteFrm's wrappers read
// and set (search = recordsSearch, IsExactMatch = ExactMatch, IsBdtgReport: the Baidu-report mode flag, which this
// version keeps without a control of its own), UiStyle (the dialog font applied to the form and its inputs) and
// QueryText (the kind lists' texts: each is the text RecordsSqliteFrm's Chatkind/Startkind/Endkind_toInt read back as
// that kind, LiveRes's; All and the archive entries are named texts the repo lacks, shown as markers).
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
        internal static string Chatkind1 => LiveRes.RecordsFilter_Chatkind1;
        internal static string Chatkind2 => LiveRes.RecordsFilter_Chatkind2;
        internal static string Chatkind3 => LiveRes.RecordsFilter_Chatkind3;
        internal static string Chatkind4 => LiveRes.RecordsFilter_Chatkind4;
        internal static string Chatkind5 => LiveRes.RecordsFilter_Chatkind5;
        internal static string Chatkind6 => LiveRes.RecordsFilter_Chatkind6;
        internal static string Chatkind7 => LiveRes.RecordsFilter_Chatkind7;
        internal static string Chatkind8 => LiveRes.RecordsFilter_Chatkind8;
        internal static string Chatkind9 => LiveRes.RecordsFilter_Chatkind9;
        internal static string Startkind1 => LiveRes.RecordsFilter_Startkind1;
        internal static string Startkind2 => LiveRes.RecordsFilter_Startkind2;
        internal static string Startkind3 => LiveRes.RecordsFilter_Startkind3;
        internal static string Endkind1 => LiveRes.RecordsFilter_Endkind1;
        internal static string Endkind2 => LiveRes.RecordsFilter_Endkind2;
        internal static string Endkind3 => LiveRes.RecordsFilter_Endkind3;
        internal static string Endkind4 => LiveRes.RecordsFilter_Endkind4;
        internal static string Endkind5 => LiveRes.RecordsFilter_Endkind5;
        internal static string Endkind6 => LiveRes.RecordsFilter_Endkind6;
    }
}
