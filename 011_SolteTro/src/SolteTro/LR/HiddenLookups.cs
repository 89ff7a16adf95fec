// Stand-ins for the per-class hidden-string lookups (numeric ids) that these classes call and no piece of them holds.
// They decode nothing: each returns a marker made from its id, so the jobs that need these strings do not work.

namespace SolteTro.LR
{
    public partial class DealBroadcastCommand
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    internal partial class HistoryReportBuilder
    {
        internal static string GetResourceText(int id) => "[str:" + id + "]";
    }
    public partial class HtmlEdit2
    {
        internal static string GetResourceById(int id) => "[str:" + id + "]";
    }
    public partial class MainForm2
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string Str(int id) => "[str:" + id + "]";
    }
    public partial class MainFrm
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class SoGouTGManage
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetText(int id) => "[str:" + id + "]";
        internal static string GetResourceString(int id) => "[str:" + id + "]";
    }
    public partial class ByteDanceTGManage
    {
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class UCTGManager
    {
        internal static string LoadString(int id) => "[str:" + id + "]";
    }
    public partial class TXAdvertTGManager
    {
        internal static string DecryptString(int id) => "[str:" + id + "]";
    }
    public partial class TuoGuanRobot
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
}
