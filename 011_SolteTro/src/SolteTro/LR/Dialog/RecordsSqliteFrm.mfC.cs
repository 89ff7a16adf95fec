// What MainFrm sets on the records window when it opens it (MainFrm.33, .36, .56) and no piece of RecordsSqliteFrm holds.
// Its other version holds the same on its own controls (RecordsSqlite.cs: currentName, radiokind; .20: ViewIndex;
// .3.Designer: buildstatemenu); this window's own pieces, which read them, are out of the build, so the choices are kept
// here for them: the statistics name, the kind of records listed, the record kind searched, the view and whether the
// records around the current time are asked for. buildstatemenu keeps the state view valid: an unset or unknown
// Settings.StateView falls back to the first of Settings.StateViews ("name_columns").
using System;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        public string currentName;
        public int radiokind;
        internal PublicData.RecordKind searchKind;
        internal bool showAround;
        public int ViewIndex { get; set; } = -1;

        public void setSearchUser(PublicData.RecordKind kind) => searchKind = kind;

        public void ShowAroundData() => showAround = true;

        public void buildstatemenu()
        {
            Properties.Settings settings = Properties.Settings.Default;
            if (settings.StateViews == null || settings.StateViews.Count == 0) return;
            foreach (string view in settings.StateViews)
                if (view != null && view.StartsWith((settings.StateView ?? "") + "_", StringComparison.OrdinalIgnoreCase)) return;
            string first = settings.StateViews[0] ?? "";
            int cut = first.IndexOf('_');
            settings.StateView = cut > -1 ? first.Substring(0, cut) : first;
        }
    }
}
