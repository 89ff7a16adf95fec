// The CRM server's addresses and token the advanced settings and the main window use (written from their callers).
// The addresses are format strings the sign-in fills: {0} the CRM token, {1} the site code, then the call's values.
namespace CRM
{
    public static partial class Global
    {
        /// <summary>The token the CRM server gave this sign-in.</summary>
        public static string CRMToken = string.Empty;
        /// <summary>Reads a site setting: {0} token, {1} site, {2} the setting's type.</summary>
        public static string GetSysConfigUrl = string.Empty;
        /// <summary>Reads (GET, {2} the setting's type) or saves (POST) the recovery groups: {0} token, {1} site.</summary>
        public static string RecoveryUserInfoUrl = string.Empty;
        /// <summary>Schedules the client recovery: {0} token, {1} site, {2} the text, {3} the data.</summary>
        public static string RecoveryUrl = string.Empty;
        /// <summary>The plug-in file of a CRM page: {0} its module name.</summary>
        public static string ModelsFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "{0}");
    }
}
