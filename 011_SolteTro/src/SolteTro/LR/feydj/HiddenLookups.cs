// Stand-ins for the per-class hidden-string lookups (numeric ids) that these classes call and no piece of them holds.
// They decode nothing: each returns a marker made from its id, so the jobs that need these strings do not work.

namespace SolteTro.LR.feydj
{
    public partial class Realtimefeydj
    {
        internal static string GetStringById(int id) => "[str:" + id + "]";
    }
}
