// Stand-ins for the task pages' hidden-string lookups (numeric ids) that these classes call and no piece of them holds.
// They decode nothing: each returns a marker made from its id, so the jobs that need these strings do not work.

namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage
    {
        internal static string GetOptionByIndex(int id) => "[str:" + id + "]";
    }
    public partial class UCTaskInFoAdvancedManage
    {
        internal static string FetchByIndex(int id) => "[str:" + id + "]";
    }
}
