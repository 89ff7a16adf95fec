/*
 * Numbers the history sync kinds 1 to 9 and then 11; no member takes 10, so a cast of 10 yields an
 * unnamed value.
 */
namespace HistoryRecord.Model.Enum
{
    public enum EnumDownHistoryType : int
    {
        LRMainAutoSyncLRData = 1,
        LRHistoryRecordSyncLRData = 2,
        LRAnalysisSyncLRData = 3,
        LRHistoryRecordSyncLRDataForXst = 4,
        LRHistoryRecordSyncLRDataForNM = 5,
        LRHistoryRecordSyncLRDataForTT = 6,
        LRHistoryRecordSyncLRDataForSG = 7,
        LRHistoryRecordSyncLRDataForALiOcpc = 8,
        LRHisSyncLRDataForTencentTG = 9,
        LRHistoryRecordSyncLRDataFor360Ocpc = 11
    }
}
