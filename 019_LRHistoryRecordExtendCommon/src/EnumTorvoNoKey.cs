/*
 * Declares six named constants that take the default underlying values 0 through 5.
 */
using System.Security.Cryptography;

namespace LRHistoryRecordExtend.Common
{
    public enum EnumTorvoNoKey
    {
        CurrentSystemKey,
        OldSwtKey,
        KyjKey,
        ArchivesServer,
        QQKF,//区快飞
        ClientSyncBaiduQualityData //上传百度网盘质检数据
    }
}
