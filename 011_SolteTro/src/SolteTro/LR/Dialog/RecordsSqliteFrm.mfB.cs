// The main window that opened the records window (MainFrm.29 sets it when it opens RecordsSqliteFrm).
namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        public MainFrm mainFrm;
    }
}
