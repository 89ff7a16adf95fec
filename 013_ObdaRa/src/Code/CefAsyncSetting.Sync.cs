using System;
using Newtonsoft.Json.Linq;
using ObdaRa.Code.Common;

namespace ObdaRa.Code
{
    /// <summary>
    /// What SyncData reads and reports: the state of the sync task (SyncDataTask), the service account
    /// last synced (Config.KF*), and the app list. The account signed in to the WeChat customer-service
    /// client (GetKFAccount/NickName/FaceImgUrl) is read from that client, which is not here: STAND-IN
    /// returning "" (no account), so SyncData reports that it cannot sync.
    /// </summary>
    public partial class CefAsyncSetting
    {
        string syncErrorText => SyncDataTask.syncDataTextErrMsg;
        bool IsOpenSyncDataTask() => SyncDataTask.IsSyncDataState;
        bool IsGetFaceUrlAndNickName() => LrExtend.IsNotEmpty(GetKFAccount());
        string GetKFAccount() => "";
        string GetKFNickName() => "";
        string GetKFFaceImgUrl() => "";

        /// <summary>Progress of the sync (text and two counters), kept for the page.</summary>
        void SyncCurrentCustomerFaceImgUrlAndNickName(string text, string progress1, string progress2) =>
            SyncDataTask.SetSyncDataTextInstructionInfo(text, progress1, progress2);

        void SyncCurrentKFFaceImgUrlAndNickName(string errMsg) => SyncDataTask.SetSyncDataStateErrMsgInfo(errMsg);

        bool SyncKFAccountInfo(string account, string nickName, string faceImgUrl)
        {
            Config.KFName = account;
            Config.KFNickName = nickName;
            Config.KFFaceImgUrl = faceImgUrl;
            return true;
        }

        /// <summary>Face images of the synced records come from the WeChat client too (see above): nothing to refresh here.</summary>
        void UpDateAllRelationFaceImg() { }

        static string YearMonthStr(DateTime month) => month.ToString("yyyy-MM");

        /// <summary>Reloads the app list from the main server and shows it.</summary>
        void GetAppList()
        {
            AsApplication.Config.AppList = MainServer.GetAppList();
            m_ParentForm.Invoke(new Action(m_ParentForm.SetAppList));
        }
    }

    /// <summary>Sync bookkeeping: the face-image times of the server, and the first month to sync.</summary>
    public static class DataCache
    {
        public static void UpOrInsert_SyncCustomerFaceImgMaxLastTime(JArray times) => NetCache.InsertForeverCache("SyncCustomerFaceImgMaxLastTime", times);
        public static void UpOrInsert_SyncKFFaceImgMaxLastTime(JArray times) => NetCache.InsertForeverCache("SyncKFFaceImgMaxLastTime", times);

        /// <summary>The month the account was opened (Config.OpenTime), at most the given month; its first day.</summary>
        public static DateTime GetSyncDateMonth_FullMonth(DateTime now)
        {
            DateTime from = AsApplication.Config.OpenTime < now ? AsApplication.Config.OpenTime : now;
            return from.FullMonth2();
        }
    }
}
