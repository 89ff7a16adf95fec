// WeiXinHistoryMessageView's designer fields: WeiXinHistoryMessageView.Designer.cs (the designer that matches the code;
// .2.Designer.cs is another version and stays out) creates these controls and declares none of them; the form's state
// and the small wrappers its pieces call and no piece holds, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;

namespace WeiXin
{
    public partial class WeiXinHistoryMessageView
    {
        private PagingParam paging = new PagingParam { PageIndex = 1, PageSize = 50 };
        private WeiXinHistoryFilterSet ActiveFilter;
        private WeiXinHistorySessionTypeSet sessionTypeSet;
        private string filterDescription, branchCode, corpCode, deptCode, sqlQuery, sessionInfo, ExportStatus;
        public string CurrentWeiXinCode, CurrentWeiXinName, ClientWeiXinCode, CurrentPhoneNumber, ChatName;
        private string clientName, PendingMessageText, jtHFiQX0ynr;
        private object cfhFisYPSfO;
        private DateTime MessageTime;
        private Dictionary<string, string> FilterValues = new Dictionary<string, string>();
        private List<SQLiteParameter> queryParameters = new List<SQLiteParameter>();
        private readonly Dictionary<string, string> htmlCache = new Dictionary<string, string>();
        private readonly System.ComponentModel.BackgroundWorker SendWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
        private readonly ToolTip StatusToolTip = new ToolTip();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer ContentSplitter;
        private System.Windows.Forms.DateTimePicker EndDatePicker;
        private System.ComponentModel.BackgroundWorker ExportWorker;
        private System.Windows.Forms.ToolStripComboBox FilterComboBox;
        private System.Windows.Forms.ToolStripComboBox GroupComboBox;
        private System.Windows.Forms.SplitContainer MainSplitter;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.DataGridView MessageGrid;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.Button QueryButton;
        private System.Windows.Forms.TextBox SearchBox;
        private System.Windows.Forms.DateTimePicker StartDatePicker;
        private System.Windows.Forms.ToolStrip StatusToolStrip;
        private System.Windows.Forms.Button actionButton;
        private System.Windows.Forms.SplitContainer bodySplitter;
        private CRM.Manage.UC.UCClientInFoMainPage clientInfoPage;
        private System.Windows.Forms.TabPage clientPage;
        private System.Windows.Forms.TabControl clientTabControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn column9;
        private System.Windows.Forms.WebBrowser contentBrowser;
        private System.Windows.Forms.TabPage contentPage;
        private System.Windows.Forms.Label dateSeparatorLabel;
        private System.Windows.Forms.ToolStripButton downloadButton;
        private System.Windows.Forms.ToolStripLabel elapsedTimeLabel;
        private System.Windows.Forms.ToolStripLabel elapsedUnitLabel;
        private System.Windows.Forms.ToolStripButton exportButton;
        private System.Windows.Forms.Button extraButton;
        private System.Windows.Forms.ToolStripDropDownButton filterDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem2;
        private System.Windows.Forms.ToolStripButton firstPageButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label headerTitleLabel;
        private System.Windows.Forms.Label headerValueLabel;
        private System.Windows.Forms.CheckBox highlightCheckBox;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.Button imageButton;
        private System.Windows.Forms.ToolStripButton lastPageButton;
        private System.Windows.Forms.ToolStripDropDownButton moreDropDownButton;
        private System.Windows.Forms.ToolStripButton nextPageButton;
        private System.Windows.Forms.CheckBox optionCheckBox;
        private System.Windows.Forms.ToolStripLabel pageCountLabel;
        private System.Windows.Forms.ToolStripLabel pageCountPrefixLabel;
        private System.Windows.Forms.ToolStripLabel pageCountSuffixLabel;
        private System.Windows.Forms.ToolStripLabel pageIndexLabel;
        private System.Windows.Forms.ToolStripLabel pageIndexPrefixLabel;
        private System.Windows.Forms.ToolStripComboBox periodComboBox;
        private System.Windows.Forms.ToolStripButton prevPageButton;
        private System.Windows.Forms.ToolStripComboBox qrcodeComboBox;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.ToolStripLabel statusLabel;
        private System.Windows.Forms.ToolStripButton syncButton;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel totalCountLabel;
        private System.Windows.Forms.ToolStripLabel totalCountPrefixLabel;
        private System.Windows.Forms.ToolStripLabel totalCountSuffixLabel;
        private System.Windows.Forms.ToolStripComboBox typeComboBox;
        private System.Windows.Forms.Button weixinButton;

        internal static void SetToolStripItemVisible(object a, bool b) => ((ToolStripItem)a).Visible = b;
        internal static void SetToolStripProgressBarValue(object a, int b) => ((ToolStripProgressBar)a).Value = b;
        internal static void SetPagingParamPageIndex(object a, int b) => ((PagingParam)a).PageIndex = b;
        internal static object GetInnerComboBox(object a) => ((ToolStripComboBox)a).ComboBox;
        internal static void SetBandVisible(object a, bool b) => ((DataGridViewColumn)a).Visible = b;
        internal static DateTime NormalizeDate(DateTime a) => a.Date;
        internal static string ConcatStrings(object a, object b) => string.Concat(a, b);
        internal static void LogDebugMessage(object a) => SolteTro.LR.DebugLogger.debug((string)a);
        internal static void SetControlTag(object a, object b) => ((Control)a).Tag = b;
        internal static void SetFilterSetCurrentView(object a, object b) => ((WeiXinHistoryFilterSet)a).CurrentView = (WeiXinHistoryMessageView)b;
        internal static void SetSessionTypeSetCurrentView(object a, object b) => ((WeiXinHistorySessionTypeSet)a).CurrentView = (WeiXinHistoryMessageView)b;
        // The paging buttons' images are designer resources under hidden names: none is shown.
        internal static Image GetResourceItemA() => null;
        internal static Image GetResourceItemB() => null;
        internal static Image GetResourceItemC() => null;
        internal static Image GetResourceItemD() => null;

        /// <summary>Sets up the filter the query reads and wires the handlers the pieces hold to the designer's controls (the
        /// designer wires only five).</summary>
        private void VerifyTableRight()
        {
            SetAutoGenerateColumns(MessageGrid, false);
            ActiveFilter = new WeiXinHistoryFilterSet();
            SetFilterSetCurrentView(ActiveFilter, this);
            AttachToolStripItemClicked(MainToolStrip, new ToolStripItemClickedEventHandler(ToolStripItemClicked));
            AttachKeyDown(SearchBox, new KeyEventHandler(OnSearchKeyDown));
            AttachDateValueChanged(StartDatePicker, new EventHandler(StartDateValueChanged));
            AttachFormClosing(this, new FormClosingEventHandler(OnFormClosing));
            FilterComboBox.SelectedIndexChanged += OnSessionTypeChanged;
            QueryButton.Click += OnSessionRefreshRequested;
            SendWorker.DoWork += DoMassSend;
            SendWorker.ProgressChanged += OnProgressChanged;
        }

        /// <summary>Builds the query from the filters and shows its first page.</summary>
        private void RefreshSession()
        {
            BuildHistoryMessageQuery();
            HandleCommand(GetResourceString(10714));
        }

        /// <summary>Reads the query's rows and shows the current page of them in the grid.</summary>
        private void LoadSessionInFo()
        {
            DataTable table = QueryHistoryMessages();
            paging.RowTotal = table.Rows.Count;
            DataTable page = table.Clone();
            for (int i = (paging.PageIndex - 1) * paging.PageSize; i >= 0 && i < table.Rows.Count && i < paging.PageIndex * paging.PageSize; i++)
                page.ImportRow(table.Rows[i]);
            MessageGrid.DataSource = page;
        }

        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) { }
    }
}
