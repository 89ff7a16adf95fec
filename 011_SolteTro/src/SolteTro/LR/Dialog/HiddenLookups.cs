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
        internal static object GetSession() => "[str:SessionProvider.GetSession]";
    }
}
namespace SecondaryResources
{
    internal static class MessageResources
    {
        internal static object LocalizedText1() => "[str:MessageResources.LocalizedText1]";
        internal static object LocalizedText2() => "[str:MessageResources.LocalizedText2]";
        internal static object LocalizedText3() => "[str:MessageResources.LocalizedText3]";
        internal static object LocalizedText4() => "[str:MessageResources.LocalizedText4]";
        internal static object LocalizedText5() => "[str:MessageResources.LocalizedText5]";
        internal static object LocalizedText6() => "[str:MessageResources.LocalizedText6]";
        internal static object LocalizedText7() => "[str:MessageResources.LocalizedText7]";
        internal static object LocalizedText8() => "[str:MessageResources.LocalizedText8]";
        internal static object LocalizedText9() => "[str:MessageResources.LocalizedText9]";
        internal static object LocalizedText10() => "[str:MessageResources.LocalizedText10]";
        internal static object LocalizedText11() => "[str:MessageResources.LocalizedText11]";
        internal static object LocalizedText12() => "[str:MessageResources.LocalizedText12]";
        internal static object LocalizedText13() => "[str:MessageResources.LocalizedText13]";
        internal static object LocalizedText14() => "[str:MessageResources.LocalizedText14]";
        internal static object LocalizedText15() => "[str:MessageResources.LocalizedText15]";
    }
}
namespace SolteTro.LR.Dialog
{
    public partial class MakeCodeFrm
    {
        internal static object hfV1KhLFsGxEQTbojA4I(int id) => "[str:" + id + "]";
    }
    internal static class AppInfo2
    {
        internal static class OnlineState
        {
            internal static object GetStringFour() => "[str:AppInfo2.OnlineState.GetStringFour]";
            internal static string GetStringFifteen() => "[str:AppInfo2.OnlineState.GetStringFifteen]";
            internal static string GetStringTwenty() => "[str:AppInfo2.OnlineState.GetStringTwenty]";
            internal static object online => "[str:AppInfo2.OnlineState.online]";
            internal static object GetStringThree() => "[str:AppInfo2.OnlineState.GetStringThree]";
        }
    }
}
internal static class AppInfo2
{
    internal static class OnlineState
    {
        internal static object online => "[str:AppInfo2.OnlineState.online]";
    }
}
namespace SessionHost
{
    internal static partial class UiStrings
    {
        internal static object ul4wvfuF625() => "[str:UiStrings.ul4wvfuF625]";
        internal static object pdTwv3Airbo() => "[str:UiStrings.pdTwv3Airbo]";
        internal static object p9xwv5vLKrv() => "[str:UiStrings.p9xwv5vLKrv]";
        internal static object ky8wvNkowgG() => "[str:UiStrings.ky8wvNkowgG]";
        internal static object ggvwvdPYqf7() => "[str:UiStrings.ggvwvdPYqf7]";
        internal static object XwkwvVl37Ki() => "[str:UiStrings.XwkwvVl37Ki]";
        internal static object SggwvBWGrCh() => "[str:UiStrings.SggwvBWGrCh]";
        internal static object Q6RwvspYG2e() => "[str:UiStrings.Q6RwvspYG2e]";
        internal static object NPxwvFYJhLF() => "[str:UiStrings.NPxwvFYJhLF]";
        internal static object Inpwv4BUo4e() => "[str:UiStrings.Inpwv4BUo4e]";
        internal static object FjgwvUxVZky() => "[str:UiStrings.FjgwvUxVZky]";
        internal static object BKfwvRoOmI4() => "[str:UiStrings.BKfwvRoOmI4]";
    }
}
