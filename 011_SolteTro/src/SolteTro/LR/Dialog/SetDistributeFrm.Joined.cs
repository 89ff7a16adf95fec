// The rest of SetDistributeFrm, written from its pieces: its constructor, its state, the worker's job and the handlers
// its InitializeComponent wires that no piece holds, and its helpers. The worker posts the distribution settings
// (resourceTable) and, for a save, the edited tables to the site server and hands back the server's tables (a
// stream) or its code; the handler's path and the dialog's texts are hidden strings (markers). The rights that would
// set IsAllSelected, IsEditing and IsReadOnly are in no file: they stay off.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm
    {
        private const string DistributePath = "[str:SetDistributeFrm.DistributePath]";
        private int progressValue;
        private bool IsAllSelected, IsEditing, IsReadOnly, wasAutoChecked;
        private bool HasSymbols, HasDecimal, HasLetters, HasSpaces, sJwcS14KYCE, HasDigits, HasPrefix;
        /// <summary>What the worker runs: the load (empty) or the save (SavingName).</summary>
        private string currentName = "";
        /// <summary>The distribution settings sent to the server and filled from its reply headers.</summary>
        private readonly Hashtable resourceTable = new Hashtable { ["Mode"] = "", ["Colors"] = "", ["Option1"] = "", ["Option3"] = "" };
        private object P => PublicData.Instance;
        private TextBox Nincg9AiEjU => QuantityTextBox;

        public SetDistributeFrm()
        {
            InitializeComponent();
        }

        /// <summary>Loads the distribution tables once the form is laid out.</summary>
        private void RefreshLayout()
        {
            if (worker.IsBusy) return;
            ContentPanel.Enabled = MainTabs.Enabled = ConfirmButton.Enabled = false;
            ProgressBar.Visible = true;
            currentName = "";
            RefreshTimer.Enabled = true;
            worker.RunWorkerAsync();
        }

        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var http = new HttpHandler { PostMode = 2 };
            foreach (DictionaryEntry item in resourceTable)
                http.AddPostKey(item.Key.ToString(), item.Value == null ? "" : item.Value.ToString());
            if (e.Argument is MemoryStream data)
                http.AddPostZipFile("data", data);
            StreamReader reader = http.GetUrlStream(PublicData.Instance.serverurl + DistributePath + "?cmd=" + HttpUtility.UrlEncode(currentName));
            if (((BackgroundWorker)sender).CancellationPending) { e.Cancel = true; return; }
            if (http.Error) { e.Result = http.ErrorMsg; return; }
            foreach (string key in http.Headers.AllKeys)
                if (resourceTable.ContainsKey(key)) resourceTable[key] = HttpUtility.UrlDecode(http.Headers[key]);
            MemoryStream answer = reader == null ? null : http.jieya_Stream(reader, false);
            e.Result = answer != null && answer.Length > 0 ? (object)answer : http.ResponseXml;
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            progressValue = (progressValue + 5) % 100;
            ProgressBar.Value = progressValue;
        }

        /// <summary>A double click on the search box clears the search.</summary>
        private void OnFolderDoubleClick(object sender, EventArgs e)
        {
            FolderTextBox.Text = "";
            FilterItems(sender, e);
        }

        /// <summary>Adds the operator typed in the search box to the list, as a new row of the distribution table.</summary>
        private void AddItem(object sender, EventArgs e)
        {
            string name = FolderTextBox.Text.Trim();
            if (name == "" || name == GetSearchHint() || operatorsData.sauA.Rows.Find(name) != null) return;
            DataRow row = operatorsData.sauA.NewRow();
            row["OpeName"] = name;
            row["SortNo"] = 0;
            operatorsData.sauA.Rows.Add(row);
            ItemList.Items.Add(name);
            UpdateApplyButton();
        }

        private void oxRc6nyG6Fi() => UpdateApplyButton();
        private static DataTable sfE2AFfTDIGYduoWF9au(object ds) => ((DS.OperatorsDS_Ext)ds).sauA;
        private static string HjMu88fTLBgIa3xQWKhg(string text) => HttpUtility.UrlDecode(text);
        private static void egIZlOfTmm0chnW49Nvb(string text) => DebugLogger.debug(text);
        private static object PublicDataGetInstance() => PublicData.Instance;

        // Hidden strings (numeric ids and the dialog's texts): markers.
        private static object vWIpntfwOZgsfYmlUiAl(int id) => "[str:" + id + "]";
        private static string Y2QDGBfIpsMUffQ5vC2l() => "[str:SetDistributeFrm.Y2QDGBfIpsMUffQ5vC2l]";
        private static string wTTXCrfTVkIclQK260WF() => "[str:SetDistributeFrm.wTTXCrfTVkIclQK260WF]";
        private static string iQE4D3fTPh8TgqZlpk8N() => "[str:SetDistributeFrm.iQE4D3fTPh8TgqZlpk8N]";
        private static string Y6VAIcfT70e0R2EKcW0F() => "[str:SetDistributeFrm.Y6VAIcfT70e0R2EKcW0F]";
        private static string NnVYNRfTFDcY3wRTJguD() => "[str:SetDistributeFrm.NnVYNRfTFDcY3wRTJguD]";
        private static string t6r4mlfTK9LhHd2HqtGk() => "[str:SetDistributeFrm.t6r4mlfTK9LhHd2HqtGk]";
        private static string EF2C4tfTuCn2xLOpcWVO() => "[str:SetDistributeFrm.EF2C4tfTuCn2xLOpcWVO]";
        private static string PublicDataGetColorKinds() => "[str:SetDistributeFrm.ColorKinds]";
        private static string PublicDataGetUpDate() => "[str:SetDistributeFrm.Updating]";
        private static string GetSearchHint() => "[str:SetDistributeFrm.SearchHint]";
    }
}

namespace SolteTro.ReceptionCM
{
    /// <summary>The row of a keyed table with this key (null when none); SetDistributeFrm's lookup, which no file holds.</summary>
    internal static class Global
    {
        internal static object GetDataRow(DataTable table, string key) => table.Rows.Find(key);
    }
}

// Hidden hosts SetDistributeFrm's helpers name (texts and machine values): markers. Partial, for other callers.
namespace Localization
{
    internal static partial class Strings2
    {
        internal static string LocalizedString05() => "[str:Strings2.LocalizedString05]";
        internal static string LocalizedString13() => "[str:Strings2.LocalizedString13]";
        internal static string LocalizedString16() => "[str:Strings2.LocalizedString16]";
        internal static string LocalizedString17() => "[str:Strings2.LocalizedString17]";
        internal static string LocalizedString19() => "[str:Strings2.LocalizedString19]";
        internal static string LocalizedString20() => "[str:Strings2.LocalizedString20]";
    }
}
namespace MachineInfoProvider
{
    internal static partial class MachineInfo
    {
        internal static object uykQH2a6sBB() => "[str:MachineInfo.uykQH2a6sBB]";
        internal static object rPbQLYR4HB7() => "[str:MachineInfo.rPbQLYR4HB7]";
    }
}
namespace Messages2
{
    internal static partial class StatusMessages
    {
        internal static object GetMessage01() => "[str:StatusMessages.GetMessage01]";
    }
}
namespace OperatorRepository
{
    internal static partial class UserSessionProvider
    {
        internal static object GetMessagePrimary() => "[str:UserSessionProvider.GetMessagePrimary]";
        internal static object GetMessageSecondary() => "[str:UserSessionProvider.GetMessageSecondary]";
    }
}
