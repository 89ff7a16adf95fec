// Stand-in for the WeChat official-account side of the client (history sync and message sending): that data and
// those messages go through the WeChat account server, which cannot be had. The sync's worker runs and ends
// without downloading anything, reporting its end to the window that asked (ReportMain.DownLoadComplete); the
// senders send nothing and answer false.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;
using WeiXin.Models;

namespace WeiXin.Common
{
    public static class WeiXinAPI
    {
        public static readonly SyncWeiXinHistory SyncWeiXinHistoryManage = new SyncWeiXinHistory();

        public static void OpenSync() => SyncWeiXinHistoryManage.OpenSync();

        public static void StopSync() => SyncWeiXinHistoryManage.StopSync();
    }

    /// <summary>Downloads an account's chat history for a time range in the background.</summary>
    public class SyncWeiXinHistory
    {
        public readonly BackgroundWorker SyncWeiXinHistoryMessageWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>The statistics window to report to (it has DownLoadComplete).</summary>
        public Form ReportMain;
        /// <summary>The history viewer to report to.</summary>
        public Form WeiXinHistoryView;
        public string WeiXinCode;
        public string WeiXinName;
        public DateTime CurrentStartTime;
        public DateTime CurrentEndTime;
        /// <summary>When the last sync ended.</summary>
        public DateTime SyncTime;

        public SyncWeiXinHistory()
        {
            SyncWeiXinHistoryMessageWorker.RunWorkerCompleted += (s, e) =>
            {
                SyncTime = DateTime.Now;
                foreach (Form target in new[] { ReportMain, WeiXinHistoryView })
                    target?.GetType().GetMethod("DownLoadComplete")?.Invoke(target, null);
            };
        }

        public void OpenSync()
        {
            if (!SyncWeiXinHistoryMessageWorker.IsBusy) SyncWeiXinHistoryMessageWorker.RunWorkerAsync();
        }

        public void StopSync()
        {
            if (SyncWeiXinHistoryMessageWorker.IsBusy) SyncWeiXinHistoryMessageWorker.CancelAsync();
        }
    }

    /// <summary>Sends to and shows messages of WeChat sessions.</summary>
    public static partial class ViewMessageShow
    {
        public static bool SendMessage(string sessionId, string content) => false;
        public static bool SendAutoAnswerMessage(string sessionId, string content) => false;
        public static bool SendMessageTemplate(string sessionId, string content, MsgType msgType) => false;
        public static bool SendMediaMessage(string sessionId, string content, MediaType mediaType, string file) => false;

        /// <summary>Opens a received media file (a path or address) with the program the system has for it.</summary>
        public static void OpenMediaFile(string sessionId, string file)
        {
            try { System.Diagnostics.Process.Start(file); }
            catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex); }
        }
    }
}
