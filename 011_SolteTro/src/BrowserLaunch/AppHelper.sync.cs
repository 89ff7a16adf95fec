// AppHelper's member that BiliBiliTGManager reads and no piece in the build holds: AppHelper.cs's Snapshot field (the
// promotion source's display name, which AppHelper.13 sets from a hidden string). When AppHelper.cs joins, this goes.
namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        public static object Snapshot;
    }
}
