/*
 * Declares two private delegate types for this partial panel class.
 */
using CRM.Models;

namespace CRM.Manage.UC {
    /// <summary>
    /// 高级管理面板客户面板
    /// </summary>
    public partial class UCClientInFoAdvancedManage : UCEditBase {
        private delegate void CompletionSite();
        /// <summary>
        /// Signature for callbacks that receive a single ClientInFo item.
        /// </summary>
        private delegate void ClientInFoHandler(ClientInFo ClientItem);
    }
}
