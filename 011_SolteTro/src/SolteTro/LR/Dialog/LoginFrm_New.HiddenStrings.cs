// Stand-ins for the sign-in window's two hidden-string lookups (numeric ids), which the first commit calls but does
// not hold. They decode nothing: each returns a marker made from its id.
namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New
    {
        internal static string DecryptString(int id) => "[str:" + id + "]";
        internal static string DecodeString(int id) => "[str:" + id + "]";
    }
}
