// The CRM's function permissions (written from their callers: the CRM main window builds its toolbar from them, the
// task window checks a function by its code). The list is the server's; the signed-in user's part of it is used.
using System;
using System.Collections.Generic;
using System.Linq;
using CRM.Models;

namespace CRM.Manage
{
    public static partial class FuncPermissionConfigManage
    {
        /// <summary>The server's permission list (every function of the site).</summary>
        public static List<FuncConfig> FuncConfigs = new List<FuncConfig>();

        /// <summary>The functions switched on and open to the signed-in user (an empty user list: to everyone), in
        /// their order.</summary>
        public static List<FuncConfig> GetCRMFuncConfigs()
        {
            return (FuncConfigs ?? new List<FuncConfig>())
                .Where(f => f.Status && (string.IsNullOrEmpty(f.PermissionUserList)
                    || f.PermissionUserList.Split(',').Any(u => u.Trim() == Global.UserID)))
                .OrderBy(f => f.OrderNumber).ToList();
        }

        /// <summary>Whether the signed-in user may use the function with this code.</summary>
        public static bool CheckCRMFuncPermissionByFuncCode(string funcCode)
        {
            return GetCRMFuncConfigs().Any(f => f.Code == funcCode);
        }
    }
}
