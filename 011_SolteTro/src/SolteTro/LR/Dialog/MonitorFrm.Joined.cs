// MonitorFrm's members that its pieces use and no piece declares (its designer, constructor and page are not in the
// repo), written from their calls: the list of monitored items (grouped by category, one index per category), the
// page view and the panel that shows one of them, the item a page link opened, and the one-line helpers. Its
// group names, column names and page templates are hidden strings (markers): the list and page show markers.
// Nothing in the program opens it.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MonitorFrm
    {
        private readonly Panel browserPanel = new Panel { Dock = DockStyle.Fill };
        private readonly ListView MonitorList = new ListView { Dock = DockStyle.Fill, View = View.Details };
        private readonly WebBrowser documentView = new WebBrowser { Dock = DockStyle.Fill };
        private readonly ToolStripButton SecondButton = new ToolStripButton();
        private Hashtable NodeTable = new Hashtable(), SettingIndex = new Hashtable(), ProductIndex = new Hashtable(),
            OrderIndex = new Hashtable(), InvoiceIndex = new Hashtable(), CustomerIndex = new Hashtable();
        private bool suppressAutoRefresh;
        private string pendingItem, pendingCategory, documentUrl, Html;

        public MonitorFrm()
        {
            Font = FontHelper.GetDefaultFont();
            browserPanel.Controls.Add(MonitorList);
            Controls.Add(browserPanel);
            Controls.Add(new ToolStrip(SecondButton));
            documentView.DocumentCompleted += OnDocumentCompleted;
            SecondButton.Click += RefreshBrowserLayout;
            Load += RefreshBrowserLayout;
        }

        private static string GetLocalizedString(int id) => "[str:" + id + "]";
        private static PublicData GetPublicDataInstance() => PublicData.Instance;
        private static DataTable GetOperatorChat(DS.OperatorDS ods) => ods.Chattb;
        private static object SelectRowsSorted(DataTable table, string filter, string sort) => table.Select(filter, sort);
        private static object GetDataRowValue(DataRow row, string column) => row[column];
        private static int GetHashtableCount(Hashtable table) => table.Count;
        private static object ConcatThreeStrings(string a, string b, string c) => a + b + c;
        private static Control.ControlCollection GetControls(Control control) => control.Controls;
        private static bool ContainsControl(Control.ControlCollection controls, Control control) => controls.Contains(control);

        private static bool IsMrrOperateAllowed(DataRow row) => CustomMade.CustomMadeMethod.JudgeMRROperateRight(row);

        /// <summary>Shows the page built last (Html) in the page view.</summary>
        private void ReloadDocumentView()
        {
            documentView.Tag = Html;
            documentView.DocumentText = Html ?? "";
        }
    }
}
