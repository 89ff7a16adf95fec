// BaiduNMDataFrm's members that its pieces and MainFrm.46 use and no piece declares (its designer, constructor and
// data load are not in the repo): the controls, the picked kind and selection, the results MainFrm reads, and the
// grid helpers. The shop's lists (ProductSource, CouponSource, DiarySource) come from the Baidu service, whose
// client stands nowhere: they start empty; the kind/mode, search, query and pick jobs run over what they hold.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class BaiduNMDataFrm
    {
        private static class DiaryKind
        {
            public const string PRODUCT = "product", BONUS = "coupons", BOOKING = "diarybook";
        }

        // Stand-in for the dialog's label resources (not in the repo): a marker made from the key.
        private static class LabelX
        {
            public static string GetString(string key) => "[LabelX:" + key + "]";
        }

        private static class LYLogger
        {
            public static void WriteLogErrorLy(string text) => DebugLogger.debug(text);
        }

        private static class NewCustomMessageBox
        {
            public static void ShowMessageBox(string text) => MessageBox.Show(text);
        }

        private readonly ComboBox ModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 120 };
        private readonly ComboBox FilterComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(140, 12), Width = 160 };
        private readonly TextBox queryTextBox = new TextBox { Location = new Point(308, 12), Width = 160 };
        private readonly Button SearchButton = new Button { Text = "搜索", Location = new Point(476, 11) };
        private readonly Button QueryButton = new Button { Text = "查询", Location = new Point(557, 11) };
        private readonly DataGridView ResultsGrid = new DataGridView { Location = new Point(12, 44), Size = new Size(620, 330), AllowUserToAddRows = false, ReadOnly = true, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        private readonly Label StatusLabel = new Label { Location = new Point(12, 386), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
        private readonly ProgressBar BusyBar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(200, 384), Width = 100, Visible = false, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
        private readonly Button LoadButton = new Button { Text = "确定", Location = new Point(476, 382), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button CloseButton = new Button { Text = "取消", Location = new Point(557, 382), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        private string SelectedKind = DiaryKind.PRODUCT;
        private string SelectedFilterText = string.Empty;
        private string queryResultText = string.Empty;
        private bool IsReady;
        private readonly List<string> iG4QEEBEfok = new List<string>();
        private List<BaiduNM_ItemInfoData> itemInfoList = new List<BaiduNM_ItemInfoData>();
        internal List<BaiduNM_ProductData> ProductSource = new List<BaiduNM_ProductData>();
        internal List<BaiduNM_CouponData> CouponSource = new List<BaiduNM_CouponData>();
        internal List<BaiduNM_DiaryBookData> DiarySource = new List<BaiduNM_DiaryBookData>();
        private List<BaiduNM_ProductData> SelectedProducts;
        private List<BaiduNM_CouponData> SelectedCoupons;
        private List<BaiduNM_DiaryBookData> SelectedDiaries;

        public string ResultType => SelectedKind;
        public List<BaiduNM_ProductData> ResultProductData => SelectedProducts;
        public List<BaiduNM_CouponData> ResultCouponData => SelectedCoupons;
        public List<BaiduNM_DiaryBookData> ResultDiaryBookData => SelectedDiaries;

        public BaiduNMDataFrm()
        {
            Font = FontHelper.GetDefaultFont();
            ClientSize = new Size(644, 414);
            StartPosition = FormStartPosition.CenterParent;
            ModeComboBox.Items.AddRange(new object[] { DiaryKind.PRODUCT, DiaryKind.BONUS, DiaryKind.BOOKING });
            Controls.AddRange(new Control[] { ModeComboBox, FilterComboBox, queryTextBox, SearchButton, QueryButton, ResultsGrid, StatusLabel, BusyBar, LoadButton, CloseButton });
            Load += OnFormLoad;
            ModeComboBox.SelectedIndexChanged += OnModeChanged;
            FilterComboBox.SelectedIndexChanged += OnFilterChanged;
            SearchButton.Click += ReloadGridFromFilter;
            QueryButton.Click += OpenQueryDialog;
            ResultsGrid.CellClick += OnResultsCellClick;
            ResultsGrid.RowStateChanged += OnResultsRowStateChanged;
            LoadButton.Click += OnConfirmClicked;
            CloseButton.Click += CancelDialog;
        }

        private void SetCursor(bool ready) => Cursor = ready ? Cursors.Default : Cursors.WaitCursor;
        private void StaticMessage(string text) => StatusLabel.Text = text;
        private void ShowAnimation() => BusyBar.Visible = true;
        private void HideAnimation() => BusyBar.Visible = false;
        private void UpdateLVS() => faWQ42cRtWQ();
        private void faWQ42cRtWQ() => ReloadGridFromFilter(this, EventArgs.Empty);

        /// <summary>Unpicks every row: the picked ids are cleared with the check column.</summary>
        private void ClearLVSelected()
        {
            iG4QEEBEfok.Clear();
            foreach (DataGridViewRow row in ResultsGrid.Rows) row.Cells[0].Value = false;
        }

        /// <summary>Puts the pick column first and the item id second, the two the cell handler reads.</summary>
        private DataTable ResetDataTableColumnsSort(DataTable table)
        {
            if (table == null) return null;
            table.Columns.Add("check", typeof(bool)).SetOrdinal(0);
            foreach (DataRow row in table.Rows) row[0] = false;
            if (table.Columns.Contains("dataID")) table.Columns["dataID"].SetOrdinal(1);
            return table;
        }

        /// <summary>Each header shows its column name as its tip.</summary>
        private void InitLVTips()
        {
            foreach (DataGridViewColumn column in ResultsGrid.Columns) column.ToolTipText = column.Name;
        }
    }
}
