using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace LRAnalysis
{
    /// <summary>Members the joined page handlers (talk / message types, query and search settings, parameters) call that stand nowhere else.</summary>
    public partial class frmPriteTra
    {
        private bool isLoading;
        private bool isSearching, isRunning, QQChromium;
        /// <summary>The source (1) and landing-page (2) parameters the export saves (btnExport_Click).</summary>
        private Dictionary<int, Dictionary<string, string>> dicPara;

        /// <summary>A progress text without a percentage of its own.</summary>
        private void UpdateProgress(string message) => UpdateProgress(0, message);

        /// <summary>Saves the page's source / landing-page parameters off the page's call, then tells the page (ExportReport).</summary>
        private class PrintJob
        {
            public frmPriteTra OwnerForm;
            public Dictionary<int, Dictionary<string, string>> dicPara;

            public void go()
            {
                OwnerForm.dicPara = dicPara;
                OwnerForm.btnExport_Click(this, EventArgs.Empty);
            }
        }
        /// <summary>Cleared when the report closes itself.</summary>
        private bool MyClose;

        /// <summary>Brings the report window to the front.</summary>
        private void OpenStatisticsPage()
        {
            Show();
            Activate();
        }

        private void ShowReport() => OpenStatisticsPage();

        /// <summary>Hidden-string lookup stand-in (the strings stay hidden): returns a marker made from the id.</summary>
        private static string GetString(int id) => "[str:" + id + "]";
        private const string MSG_PARAMETER_INVALID = "[str:MSG_PARAMETER_INVALID]";

        /// <summary>A chat kind's name as the host sent it in chatkinds.</summary>
        private static string DecodeTalkName(string name) => name.Trim();

        /// <summary>"id,name,True|False": whether the kind is among the saved ones.</summary>
        private static string GetChatKindItem(KeyValuePair<int, string> kind, List<int> selected)
            => kind.Key + "," + kind.Value + "," + selected.Contains(kind.Key);

        /// <summary>Asks the main client for the report's parameters (it answers through WndProc).</summary>
        private void LoadReport()
        {
            isLoading = true;
            SendParameters();
        }
    }

    /// <summary>The saved talk-type choice; ToJson writes one chat kind with its checked state.</summary>
    internal class TalkTypeFilter
    {
        public List<int> listTalkType;

        public string ToJson(KeyValuePair<int, string> kind)
            => JsonConvert.SerializeObject(new { id = kind.Key, name = kind.Value, check = listTalkType.Contains(kind.Key) });
    }

    /// <summary>Runs an action on a thread-pool thread.</summary>
    internal static class G
    {
        public static IAsyncResult B(Action action, AsyncCallback callback, object state) => action.BeginInvoke(callback, state);
    }

    static partial class Program
    {
        /// <summary>Shows the error in a message box without blocking the caller.</summary>
        public static void ExAsyMsgBoxShow(Exception ex)
        {
            new Thread(() => MessageBox.Show(ex.Message)) { IsBackground = true }.Start();
        }
    }
}
