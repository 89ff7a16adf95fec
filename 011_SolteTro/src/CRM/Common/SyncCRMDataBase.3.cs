/*
 * Handles a download-sync request only by setting SyncDownloadDataOff to true.
 */
using System.Runtime.CompilerServices;
using CRM.SQLiteDataHelper;


namespace CRM.Common
{
    public partial class SyncCRMDataBase : ISyncDataBase
    {
        /// <summary>
        /// NoInlining stops the runtime from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncDownloadData()
        {
            SyncDownloadDataOff = true;
        }
    } 
}
