// Classes the part's code uses and the repo lacks, written from their callers (see README).
using System;
using System.Runtime.InteropServices;
using ObviNor.Model;

namespace ObviNor.Common
{
    /// <summary>The user32 WM_COPYDATA calls (imported with `using static`, so declared here).</summary>
    public class ImportFromDLL
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT pcd);

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }

    /// <summary>The process-wide data the start fills (PublicData.Instance.InitData).</summary>
    public class PublicData
    {
        public static PublicData Instance { get; } = new PublicData();
        public FastAppInitData InitData { get; set; }
    }

    /// <summary>The launch/message cipher: part 004's TorvoNo (DES, key as given), by reference.</summary>
    public static class TorvoNo
    {
        public static string EnString(string str, string mykey = "ObviNor", bool isaccount = false) => TalleRel.Common.TorvoNo.EnString(str, mykey, isaccount);
        public static string DeString(string str, string mykey) => TalleRel.Common.TorvoNo.DeString(str, mykey);
        public static string EnBrariRelsString(string str, string mykey) => EnString(str, mykey);
        public static string DeBrariRelsString(string str, string mykey) => DeString(str, mykey);
    }

    /// <summary>HTTP posts: part 004's HttpUtil, by reference.</summary>
    public static class HttpUtil
    {
        public static string SendHttpPost(string url, string data) => TalleRel.Common.HttpUtil.SendHttpPost(url, data);
        public static string HttpPost(string url, string data) => TalleRel.Common.HttpUtil.SendHttpPost(url, data);
    }

    /// <summary>The network log: written to the part's debug log.</summary>
    public static class LogNet
    {
        public static void WriteLog(string text) => MyDebug.debug(text);
    }

    /// <summary>The task names VisitorArchivesBLL queues; ProcessingTasksThread's table holds them as string-table entries 4208 and 4232.</summary>
    public static class Enu_ThreadBackTask
    {
        public static readonly string GetPeopleCertificateInfo = (string)ResourceLookup.StringTable.DPSMuvOn1G(4208);
        public static readonly string UpdatePeopleCertificateInfo = (string)ResourceLookup.StringTable.DPSMuvOn1G(4232);
    }

    public partial class PublicClass
    {
        public static bool IsNotEmpty(string s) => !string.IsNullOrEmpty(s);
    }
}

namespace ResourceLookup
{
    /// <summary>Stand-in for the obfuscator's hidden string table (not in the repo): it decodes nothing and
    /// returns a marker made from the id. The jobs that need these strings do not work (see README).</summary>
    public static class StringTable
    {
        public static string DPSMuvOn1G(int id) => "[str:" + id + "]";
        public static string GetText(int id) => DPSMuvOn1G(id);
    }
}

namespace Bootstrap
{
    /// <summary>Stand-in for the obfuscator's start-up hook (not in the repo): nothing to set up.</summary>
    public static class Bootstrapper
    {
        public static void LboFbCvzWmwnq() { }
    }
}
