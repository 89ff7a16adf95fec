using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Jsons;
using System;

namespace HistoryRecord.Common
{
    /// <summary>
    /// Members of PublicClass its pieces call and none declares: the channel/permission view of the
    /// init data, its other name, and the error log call.
    /// </summary>
    public static partial class PublicClass
    {
        internal static HistoryRecordInitData historyRecordInitData => PublicData.Instance.HistoryInitData;

        internal static PublicConfigEntity GetPublicConfigEntity() => new PublicConfigEntity();

        /// <summary>Stand-in for the hidden-string lookup: returns a marker made from the id, decodes nothing.</summary>
        internal static string DecryptString(int id) => "[str:" + id + "]";

        internal static void WLog(string msg, Exception ex) => Logger.debug(msg, ex);

        internal static void WriteLog(string msg, Exception ex) => Logger.debug(msg, ex);

        /// <summary>Opens the url with the system's default handler.</summary>
        internal static void OpenUrlWithDefault(string url) => System.Diagnostics.Process.Start(url);

        internal static void OpenUrlWithShell(string url) => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });

        internal static void OnOpenUrlFailed(string url) => Logger.debug("OpenBrowser failed: " + url);

        /// <summary>The phone-number setting: whether the user may view hidden phone numbers.</summary>
        internal static HistoryRecordInitData GetConfig() => PublicData.Instance.HistoryInitData;
        internal static bool GetPhoneSetting(HistoryRecordInitData config) => config.canViewPhoneNum;
        internal static bool IsTrue(bool value) => value;

        internal class PublicConfigEntity
        {
            public OtherAppType channel => PublicData.Instance.AppType;
            public string GetUid() => PublicData.Instance.HistoryInitData.loginname;
            public bool CanGetAll() => PublicData.Instance.HistoryInitData.canViewOtherChat;
        }
    }

    /// <summary>The init data under the name some pieces read it by, and fixed search markers.</summary>
    public static class PublicVariable
    {
        public static HistoryRecordInitData HistoryRecordInitData => PublicData.Instance.HistoryInitData;

        public static class PublicStaticData
        {
            public const string SeachPrivateIp = "局域网";
        }
    }

    /// <summary>The init data under the name PublicClass.8 reads it by.</summary>
    public static class App
    {
        public static object initData => PublicData.Instance.HistoryInitData;
    }

    /// <summary>Error log helper.</summary>
    public static class FileUtils
    {
        public static void LogErrorMessage(string msg, Exception ex) => Logger.debug(msg, ex);
    }

    /// <summary>
    /// Stand-in for the missing text-resource class: each text is a marker made from its name.
    /// </summary>
    public static class Language
    {
        public static string CdnUrl => "[Language.CdnUrl]";
        public static string DisplayMsg_Http => "[Language.DisplayMsg_Http]";
        public static string DisplayMsg_xst_1 => "[Language.DisplayMsg_xst_1]";
        public static string DisplayMsg_xst_2 => "[Language.DisplayMsg_xst_2]";
        public static string DisplayMsg_xst_3 => "[Language.DisplayMsg_xst_3]";
        public static string DisplayMsg_xst_7 => "[Language.DisplayMsg_xst_7]";
        public static string DisplayMsg_xst_7P => "[Language.DisplayMsg_xst_7P]";
        public static string DisplayMsg_xst_9 => "[Language.DisplayMsg_xst_9]";
        public static string DisplayMsg_xst_9Native => "[Language.DisplayMsg_xst_9Native]";
        public static string DisplayMsg_xst_11 => "[Language.DisplayMsg_xst_11]";
    }
}
