// LiveRes: the named texts of the records screens (RecordsFilterFrm, RecordsSqliteFrm's kind lists). The texts are not
// in the repo: this stand-in returns a marker made from each name, so the kind and colour lists show markers.
namespace SolteTro.LR
{
    public static class LiveRes
    {
        private static string Marker(string name) => "[res:" + name + "]";
        public static string FilterLink => Marker(nameof(FilterLink));
        public static string RecordsFilter_AllKinds => Marker(nameof(RecordsFilter_AllKinds));
        public static string RecordsFilter_ArchivesAll => Marker(nameof(RecordsFilter_ArchivesAll));
        public static string RecordsFilter_ArchivesNone => Marker(nameof(RecordsFilter_ArchivesNone));
        public static string RecordsFilter_ArchivesOnly => Marker(nameof(RecordsFilter_ArchivesOnly));
        public static string RecordsFilter_Chatkind1 => Marker(nameof(RecordsFilter_Chatkind1));
        public static string RecordsFilter_Chatkind2 => Marker(nameof(RecordsFilter_Chatkind2));
        public static string RecordsFilter_Chatkind3 => Marker(nameof(RecordsFilter_Chatkind3));
        public static string RecordsFilter_Chatkind4 => Marker(nameof(RecordsFilter_Chatkind4));
        public static string RecordsFilter_Chatkind5 => Marker(nameof(RecordsFilter_Chatkind5));
        public static string RecordsFilter_Chatkind6 => Marker(nameof(RecordsFilter_Chatkind6));
        public static string RecordsFilter_Chatkind7 => Marker(nameof(RecordsFilter_Chatkind7));
        public static string RecordsFilter_Chatkind8 => Marker(nameof(RecordsFilter_Chatkind8));
        public static string RecordsFilter_Chatkind9 => Marker(nameof(RecordsFilter_Chatkind9));
        public static string RecordsFilter_Startkind1 => Marker(nameof(RecordsFilter_Startkind1));
        public static string RecordsFilter_Startkind2 => Marker(nameof(RecordsFilter_Startkind2));
        public static string RecordsFilter_Startkind3 => Marker(nameof(RecordsFilter_Startkind3));
        public static string RecordsFilter_Endkind1 => Marker(nameof(RecordsFilter_Endkind1));
        public static string RecordsFilter_Endkind2 => Marker(nameof(RecordsFilter_Endkind2));
        public static string RecordsFilter_Endkind3 => Marker(nameof(RecordsFilter_Endkind3));
        public static string RecordsFilter_Endkind4 => Marker(nameof(RecordsFilter_Endkind4));
        public static string RecordsFilter_Endkind5 => Marker(nameof(RecordsFilter_Endkind5));
        public static string RecordsFilter_Endkind6 => Marker(nameof(RecordsFilter_Endkind6));

        public static class LR
        {
            public static string Languages => Marker(nameof(Languages));
            public static string AllColors => Marker(nameof(AllColors));
            public static string ColorNames => Marker(nameof(ColorNames));
        }
    }
}
