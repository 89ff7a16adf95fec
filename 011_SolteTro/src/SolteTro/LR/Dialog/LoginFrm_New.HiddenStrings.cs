// Stand-ins for the sign-in window's hidden-string lookups (numeric ids and the texts its helpers fetch), which the
// first commit calls but does not hold. They decode nothing: each returns a marker made from its id or name.
namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New
    {
        internal static string DecryptString(int id) => "[str:" + id + "]";
        internal static string DecodeString(int id) => "[str:" + id + "]";
        internal static object GetHardwareIdentifier() => "[str:LoginFrm_New.GetHardwareIdentifier]";
        internal static object GetDeviceIdentifier() => "[str:LoginFrm_New.GetDeviceIdentifier]";
        internal static object GetSessionKey() => "[str:LoginFrm_New.GetSessionKey]";
        internal static object GetMachineName() => "[str:LoginFrm_New.GetMachineName]";
        internal static object GetClientVersion() => "[str:LoginFrm_New.GetClientVersion]";
        /// <summary>The WeChat platform's sign request, whose address is hidden: none is made.</summary>
        internal static void GetSign() { }
    }
}

namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object XvxFQjAQRqr() => "[str:SessionProvider.XvxFQjAQRqr]";
        internal static object IlcFQT54YZ7() => "[str:SessionProvider.IlcFQT54YZ7]";
    }
}
