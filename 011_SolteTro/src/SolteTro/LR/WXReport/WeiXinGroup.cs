// A WeChat account's fan groups, which the statistics window (ReportMain) lists and no file holds, written from its
// callers. The groups come from the WeChat account server, which cannot be had here (as in WeiXin/Common/WeiXinAPI.cs):
// an account has no groups.
using System.Collections.Generic;

namespace WeiXin.Config.ConfigModel
{
    public class WeiXinGroup
    {
        public int ID { get; set; }
        public int Count { get; set; }
        public string Name { get; set; }
    }
}

namespace WeiXin.Common
{
    public static class GroupManage
    {
        public static List<WeiXin.Config.ConfigModel.WeiXinGroup> GetGroupInFos(string weiXinCode) => new List<WeiXin.Config.ConfigModel.WeiXinGroup>();
    }
}
