// Stand-ins for the per-class hidden-string lookups (numeric ids) that these classes call and no piece of them holds.
// They decode nothing: each returns a marker made from its id, so the jobs that need these strings do not work.

public partial class LoginFrm_Ext
{
    internal static string GetString(int id) => "[str:" + id + "]";
}
namespace SolteTro.LR.Dialog
{
    public partial class BaiduTGReVisit
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
    }
    public partial class ContactsEditFrm
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class LoginFrm
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
    }
    public partial class LoginFrm_Ext
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class MKP_SetOperator
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class MakeCode
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class RENTEVAN_RecordsSqlite
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class RecordsSqlite
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class RecordsSqliteFrm
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class SendEmail
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class SetAllAutoAnswerFrm
    {
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class SetContact
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
    }
    public partial class SetOperator1
    {
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class SetOperatorFrm
    {
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static string GetString(int id) => "[str:" + id + "]";
    }
    public partial class ViewNote
    {
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class frmLogin
    {
        internal static string GetText(int id) => "[str:" + id + "]";
    }
    public partial class frmPermission
    {
        internal static string GetText(int id) => "[str:" + id + "]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object online => "[str:ConfigHost2.OnlineState.online]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetCurrent() => "[str:SessionProvider.GetCurrent]";
    }
}
