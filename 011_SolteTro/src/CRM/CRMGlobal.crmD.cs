// The CRM's global values the task and client lists read (written from their callers): the operator's colleagues
// (whose tasks and clients an administrator sees), the super-administrator flag, and a copy of a cached list.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CRM
{
    public static partial class Global
    {
        /// <summary>The colleagues' names an administrator may pick.</summary>
        public static List<string> FriendUserList = new List<string>();
        /// <summary>The colleagues as the list queries name them.</summary>
        public static string FriendUsers = string.Empty;
        public static bool IsSuperAdmin;

        /// <summary>A copy of the cached records, so a list bound to it leaves the cache untouched.</summary>
        public static T[] GenericCloneObj<T>(CRM.Manage.DataManage.ICacheDataManageBase<T> cache)
            => cache.Cache.Select(item => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(item))).ToArray();
    }
}
