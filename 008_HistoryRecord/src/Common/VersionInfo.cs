/*
 * Holds one version string per module as const, which callers compile in, so a changed value
 * reaches other assemblies only after they are rebuilt; each constant must be edited separately.
 */
namespace HistoryRecord.Common
{
    public static class VersionInfo
    {
        /// <summary>
        /// 当前软件版本
        /// </summary>
        public const string TecentTTVersionNum = "1.22.4.14";
        public const string ALiOcpcTTVersionNum = "1.22.4.14";
        public const string OcpcTG360VersionNum = "1.22.4.14";
        public const string SouGouTTVersionNum = "1.22.4.14";
        public const string TouTiaoTTVersionNum = "1.22.4.14";
        public const string BaiduNMVersionNum = "1.22.4.14";
        public const string HisVersionNum = "1.22.4.14";
        public const string XstRevisit = "1.22.4.14";
        public const string LeaveMsg = "1.22.4.14";
    }
}
