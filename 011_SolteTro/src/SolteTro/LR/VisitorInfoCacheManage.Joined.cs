// The column VisitorInfoCacheManage keeps a visitor's SWT track in (it adds the column when the row lacks it); no file
// names it, so it is named here.
namespace SolteTro.LR
{
    public partial class VisitorInfoCacheManage
    {
        private const string PublicDSColTrackName = "swttrack";
    }
}
