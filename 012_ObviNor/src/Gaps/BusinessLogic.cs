// Classes and members the part's code uses and the repo lacks, written from their callers (see README).
global using LockHistoryClass = TalleRel.Common.LockHistoryClass;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Net.HtmlUI.ChromiumCore;

namespace ObviNor.BusinessLogic
{
    /// <summary>hostFrmMain: the window object the page calls (minimise, maximise, close, dev tools, ...) is
    /// this part's BrowserBridge.MainFormJsBridge, under the name frmMain registers.</summary>
    internal class JsFrmMainObject : BrowserBridge.MainFormJsBridge
    {
        internal JsFrmMainObject(frmMain form) : base(form) { }
    }

    /// <summary>AnalysisData: registered by frmMain; none of its functions is in this part (TalleRel's
    /// class of that name works on TalleRel's window and data).</summary>
    public class AnalysisDataBLL : JSObject
    {
        public AnalysisDataBLL(frmMain parentForm) { }
    }

    public partial class HistoricalRecordBLL
    {
        /// <summary>The frame frmMain registers this object on.</summary>
        private const string MainFrameName = "main-iframe";
    }

    public partial class VisitorArchivesBLL
    {
        private frmMain frmMainWin;
    }

    public partial class ProcessingTasksThread
    {
        private static void TBbSdKKTLsfnGGLwWxs(object instance) { }
    }
}

namespace BrowserBridge
{
    internal partial class MainFormJsBridge
    {
        private static void QmQDufmnURlyfkpgJDD(object instance) { }
    }
}

namespace ObviNor.Common
{
    /// <summary>Inflates the zlib-compressed body the transfer client reads (SharpZipLib).</summary>
    public static class ZipClass
    {
        public static void ExpandStream(Stream input, Stream output)
        {
            using (var inflater = new InflaterInputStream(input)) inflater.CopyTo(output);
        }
    }
}

namespace ObviNor.Dal
{
    /// <summary>The local chat-history queries the task thread and ChannelSettingBLL call. Not in the repo, and
    /// their request/response keys are hidden strings (string table), so none can be written: each call reports
    /// that, and the callers' error paths take it.</summary>
    public static class DaoHistorical
    {
        private static string Missing(string name) => throw new System.NotSupportedException("DaoHistorical." + name + ": not in the repo (its keys are hidden strings)");
        public static string SyncHistoryData(System.DateTime startTime, System.DateTime endTime) => Missing(nameof(SyncHistoryData));
        public static string GetChatWithPaging(string paras) => Missing(nameof(GetChatWithPaging));
        public static string SetChatContent(string paras) => Missing(nameof(SetChatContent));
        public static string GetTalkexcelall(string paras) => Missing(nameof(GetTalkexcelall));
        public static string GetLeavingMessageAnalysis(string paras) => Missing(nameof(GetLeavingMessageAnalysis));
        public static string GetChannelAnalysis(string paras) => Missing(nameof(GetChannelAnalysis));
        public static string GetChatWithPagingGroupByF(string paras) => Missing(nameof(GetChatWithPagingGroupByF));
        public static string GetChatWithPagingGroupBy(string paras) => Missing(nameof(GetChatWithPagingGroupBy));
        public static string GetChatWithPagingGroupByTrend(string paras) => Missing(nameof(GetChatWithPagingGroupByTrend));
    }
}
