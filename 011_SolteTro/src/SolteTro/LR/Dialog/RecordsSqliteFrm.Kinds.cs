// RecordsSqliteFrm's chat-kind converters: RecordsSqlite.14.cs (the other version's piece, joined to this class by
// renaming: this class's pieces, RecordsFilterFrm, ClassificationQueryFrm, HistoryReports and VisitDataAccess call them
// here) and what it reads that no piece holds. The kind labels and codes are hidden or not in the repo: markers.
using System;
using System.Collections.Generic;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        // The chat-kind limits (RecordsSqlite.14.cs, joined to this class) read the settings' "visitor|service" pairs.
        private class Parameter
        {
            internal static readonly Parameter Current = new Parameter();
            internal string ChatkindBest => Properties.Settings.Default.Chatkind_Best ?? "";
            internal string ChatkindGood => Properties.Settings.Default.Chatkind_Good ?? "";
            internal string ChatkindNormal => Properties.Settings.Default.Chatkind_Normal ?? "";
        }
        // Limits used while those settings are unset or unreadable: none stands in the repo, so no limit (0).
        private static class frmChatKind
        {
            internal const string DefaultChatkind_Best_Visitor = "0", DefaultChatkind_Best_Service = "0";
            internal const string DefaultChatkind_Good_Visitor = "0", DefaultChatkind_Good_Service = "0";
            internal const string DefaultChatkind_Normal_Visitor = "0", DefaultChatkind_Normal_Service = "0";
        }
        // Named texts (not in the repo) and hidden kind codes: markers, nothing decoded.
        private static class tsr
        {
            internal static string Value(string name) => "[res:" + name + "]";
        }
        private static string KindCode(int id) => "[str:" + id + "]";
        private static Dictionary<string, int> chatkind, endkind;

        // The filter dialog's kind lists hold "all" and then kinds 1, 2, ...: the chosen label gives its kind, 0 (all) otherwise.
        public static int Chatkind_toInt(string text) => KindIndex(text, LiveRes.RecordsFilter_Chatkind1, LiveRes.RecordsFilter_Chatkind2,
            LiveRes.RecordsFilter_Chatkind3, LiveRes.RecordsFilter_Chatkind4, LiveRes.RecordsFilter_Chatkind5, LiveRes.RecordsFilter_Chatkind6,
            LiveRes.RecordsFilter_Chatkind7, LiveRes.RecordsFilter_Chatkind8, LiveRes.RecordsFilter_Chatkind9);
        public static int Startkind_toInt(string text) => KindIndex(text, LiveRes.RecordsFilter_Startkind1, LiveRes.RecordsFilter_Startkind2,
            LiveRes.RecordsFilter_Startkind3);
        public static int Endkind_toInt(string text) => KindIndex(text, LiveRes.RecordsFilter_Endkind1, LiveRes.RecordsFilter_Endkind2,
            LiveRes.RecordsFilter_Endkind3, LiveRes.RecordsFilter_Endkind4, LiveRes.RecordsFilter_Endkind5, LiveRes.RecordsFilter_Endkind6);
        private static int KindIndex(string text, params string[] labels) => Array.IndexOf(labels, text) + 1;
    }
}
