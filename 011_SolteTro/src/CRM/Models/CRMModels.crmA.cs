// The CRM's setting, recovery-group and function-permission records, written from the screens that read and set them
// (advanced settings, the CRM main window).
using System;
using Newtonsoft.Json;
using FuncType = WeiXin.Models.FuncType;

namespace CRM.Models
{
    /// <summary>The site settings the advanced-settings dialog stores: Name is a ConfigType number (or a group's
    /// access-mask key), Value the setting.</summary>
    public partial class SysConfig
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Key { get; set; }
    }

    /// <summary>The settings of client recovery and sharing, by the number they are stored under.</summary>
    public enum ConfigType { openfunction, recovertime, recovertype, recoverstate, recoverstarttime, OpenShare }

    /// <summary>A member of a recovery group: the user and the group (its key and name) that takes back his clients.</summary>
    public partial class RecoveryUserInfo
    {
        public string RecoveryUserID { get; set; }
        public string GroupName { get; set; }
        public string UserID { get; set; }
    }

    /// <summary>A CRM function the server permits: its page's type (and plug-in module), toolbar caption and icon.</summary>
    public partial class FuncConfig
    {
        public int ID { get; set; }
        [JsonIgnore] public int Id { get => ID; set => ID = value; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>The page's web address or HTML.</summary>
        public string Comment { get; set; }
        /// <summary>The full type name of the page (a UCEditBase).</summary>
        public string FuncNamespace { get; set; }
        /// <summary>The plug-in file holding the page; empty: this program.</summary>
        public string ModuleName { get; set; }
        public FuncType FuncType { get; set; }
        public int IconIndex { get; set; }
        public bool IsFunc { get; set; }
        public int OrderNumber { get; set; }
        /// <summary>The users the function is open to (comma-separated); empty: everyone.</summary>
        public string PermissionUserList { get; set; }
        public bool Status { get; set; }
        public string Version { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ImpowerEndTime { get; set; }
    }
}
