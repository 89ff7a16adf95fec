/*
 * Names twelve app kinds, numbered implicitly from HistoryRecord = 0 to WangQiaoOnline = 11.
 */
namespace HistoryRecord.Common.Enums
{
    public enum OtherAppType
    {
        HistoryRecord, LeaveMsg, XstRevisit,
        BaiDuNMAM, TouTiaoTT, SouGouTT,
        ALiOcpcTT, TencentTT, OcpcTG360,
        YiXinTianNa, UgneMycOA, WangQiaoOnline
    }
}
