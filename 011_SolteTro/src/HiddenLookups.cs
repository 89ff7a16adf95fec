// Stand-ins for the per-class hidden-string lookups (numeric ids) that these classes call and no piece of them holds.
// They decode nothing: each returns a marker made from its id, so the jobs that need these strings do not work.

internal partial class HistoryReportBuilder
{
    internal static string GetResourceText(int id) => "[str:" + id + "]";
}
