// The traffic report window's answers to the history download (HistoryDownloader.SyncController) that no piece holds,
// written from that caller: whether the window waits for a download (a window still loading is closed when another
// download request takes over), the download's failure, and its end.
namespace SolteTro.LR.PriteTra
{
    public partial class ReportFormSqlite
    {
        public bool loadingdata;

        public void afterdownerr(string error)
        {
            loadingdata = false;
            downprogress(100, error);
        }

        public void afterdowndata()
        {
            loadingdata = false;
            downprogress(100, "");
        }
    }
}
