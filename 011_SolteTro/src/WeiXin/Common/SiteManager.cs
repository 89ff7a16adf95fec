// The site's WeChat official accounts, looked up by account code (written from its callers).
using System.Collections.Generic;
using System.Linq;
using WeiXin.Models;

namespace WeiXin.Common
{
    public static class SiteManager
    {
        /// <summary>The accounts the site has bound.</summary>
        public static readonly List<WeiXinGlobal> WeiXinGlobals = new List<WeiXinGlobal>();

        public static List<WeiXinGlobal> GetWeiXinGloabls() => WeiXinGlobals;

        public static WeiXinGlobal GetWeiXinGlobalByCode(string code) => WeiXinGlobals.FirstOrDefault(g => g.WeiXinCode == code);
    }
}
