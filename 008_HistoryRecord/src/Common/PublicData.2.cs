using System.Collections.Generic;

namespace HistoryRecord.Common
{
    /// <summary>
    /// Members of PublicData that the data layer reads and no piece declared: the signed-in user's
    /// token and name, and the configured service hosts.
    /// </summary>
    public partial class PublicData
    {
        public UserInfo UserData { get; set; } = new UserInfo();
        public List<SystemConfigItem> SystemConfig { get; set; } = new List<SystemConfigItem>();
        public string AppTypeName => AppType.ToString();

        public class UserInfo
        {
            public string AsioToken { get; set; }
            public string cname { get; set; }
        }

        public class SystemConfigItem
        {
            public string xst_host { get; set; }
        }
    }
}
