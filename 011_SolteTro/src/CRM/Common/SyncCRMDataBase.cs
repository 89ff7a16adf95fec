namespace CRM.Common
{
    public partial class SyncCRMDataBase : CRM.SQLiteDataHelper.ISyncDataBase
    {
        /// <summary>
        /// 第一次运行
        /// </summary>
        public bool FirstRun = false;
        /// <summary>
        /// 打开紧急恢复
        /// </summary>
        public bool IsOpenRecovery = false;
        /// <summary>
        /// 用户编码
        /// </summary>
        public string UserCode = null;
        /// <summary>
        /// 是否共享
        /// </summary>
        public bool IsShare = false;
    }
}
