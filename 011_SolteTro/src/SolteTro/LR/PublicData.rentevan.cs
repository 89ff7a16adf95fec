// PublicData members the history records window (RENTEVAN_RecordsSqlite) and the history page builder
// (DocumentTextInfoData) read and no part holds (written from those reads): the audio marker the record pages carry, and the
// switch that shows the records' personal-settings button. Nothing in the repository sets either: empty and off.
namespace SolteTro.LR
{
    public partial class PublicData
    {
        public string strAudioIdentifying = "";
        public static bool isOpenHistoryPersonalSettingsFunc;
    }
}
