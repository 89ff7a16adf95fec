// The CRM's global state and the visitor data the chat client hands to the CRM, written from their callers.
using System.Configuration;

namespace CRM
{
    public static partial class Global
    {
        public static string UserID = string.Empty;
        public static string UserName = string.Empty;
        public static bool IsAdmin;
        public static bool Purview;
        /// <summary>Whether the search keyword of a visitor is taken into the client record.</summary>
        public static bool KeWord;
        public static string SiteId = string.Empty;
        public static string DeviceCode = System.Environment.MachineName;
        /// <summary>Sync address: {0} takes the device code, {1} the site code.</summary>
        public static string SyncDataBaseAPIUrl = string.Empty;
        /// <summary>Appended to a table type's name in Sys_TableVersions.</summary>
        public static string TableNamePluralValue = "s";
    }

    /// <summary>Reads the program's configuration values.</summary>
    public static class MSSQLHelper
    {
        public static string GetConfigValue(string key) => ConfigurationManager.AppSettings[key] ?? string.Empty;
    }

    /// <summary>What the chat client knows of a visitor when it opens or fills the client card.</summary>
    public class ClientInFoParam
    {
        public class HeadInFo
        {
            public string Phone { get; set; }
        }

        public HeadInFo Head { get; set; }
        public string ClientSid { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string UserID { get; set; }
        public string KeyWord { get; set; }
        public string Comment { get; set; }
        public string Track { get; set; }
        public string SE { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string PhoneNumber { get; set; }
        public string WeiXinTokenCode { get; set; }
        public string BaiduLingYinUrl { get; set; }
        public SolteTro.LR.ModVisitorContactInfoFromMsg VisitorContactInfoFromMsg { get; set; }
    }
}
