// The rest of the IP manager window (IPManagerFrm), which no piece holds, written from its designer, its pieces and their
// wrappers: the controls' fields, the constructor, the handlers the designer wires, the progress and the list reload.
// Editing the site's IP list and its city relocations needs the site's IP-manager right and the operator's right (no
// sign-in: neither; nothing here grants them). The action names, column names and texts the pieces use are hidden
// strings (markers), so the list, add, edit, delete and export jobs reach the server path or fail (README).
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.IPManager
{
    public partial class IPManagerFrm
    {
        private IContainer components;
        private StatusStrip sStatusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private ToolStrip toolStrip3;
        private ToolStripDropDownButton createDropDownButton;
        private ToolStripMenuItem tsmi_CreateAll, tsmi_CreateLocal;
        private ToolStripButton tssb_UpList, saveButton, closeToolStripButton, refreshButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel branchLabel, tsInfo;
        private ToolStripComboBox tssCb;
        private ToolStripTextBox filterTextBox;
        private BackgroundWorker dataWorker;
        private DataGridView ipGrid;
        private DataGridViewTextBoxColumn colStd, colCname, colIpWeb, colIpLocal, colDLink, colNote, colLocal, colIsMe, colActived,
            colError, colCreatedTime, colUpdated;
        private BindingSource ipBindingSource;
        private DS.CustomIPDS ipDataSet;
        private Timer timer1;
        private TabControl tcTabControl;
        private TabPage tabPage1, tabPage2;
        private LinkLabel linkLabel1;
        private Reserve.MyToolStrip pagingStrip;
        private ParametersSetting.CityRelocation cityRelocation;
        private ImageList cImageList;

        /// <summary>The request the worker runs; the completion handler routes on it.</summary>
        private string act = "";
        /// <summary>Set to stop a running download; the worker answers "Cancel".</summary>
        public bool Cancel;
        private double progressValue;
        private string filterText = "";
        private string sortExpression = "";
        /// <summary>The site has the IP manager and the operator may edit: the record buttons are open.</summary>
        private bool selectionAvailable;

        public IPManagerFrm()
        {
            InitializeComponent();
            Font = (Font)LoadSharedState();
            if (PublicData.Instance.LngTb != null)
                foreach (DataRow r in PublicData.Instance.LngTb.Rows)
                {
                    int i = tssCb.Items.Add(r["lngname"]);
                    if (r["lngtype"].ToString() == Settings.Default.lng) tssCb.SelectedIndex = i;
                }
            bool licensed = ValidateItem(Access.BrowserStartupHelper.PageFlags.IpManage);
            selectionAvailable = licensed && CheckOperatorPurview(Dialog.SetOperatorFrm.operatorkind.k2) > 0;
            linkLabel1.Visible = !licensed;
            cityRelocation.CanEdit = selectionAvailable;
            cityRelocation.OnLoadComplete += (s, e) => StopProgress();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The site's list is brought up to date from the server, then the first page is shown.</summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (dataWorker.IsBusy) return;
            statusLabel.Text = LoadingStatusText();
            StartProgress();
            act = (string)GetPageRange(36770);
            dataWorker.RunWorkerAsync();
        }

        private void OnRefreshClick(object sender, EventArgs e) => OnSearchClick(sender, e);

        private void ReloadData()
        {
            pagingStrip.CurrentPageIndex = 1;
            SendRequest();
        }

        private void OnFilterBoxClick(object sender, EventArgs e) => filterTextBox.SelectAll();

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(filterTextBox.Text.Trim()) && filterText != "") OnSearchClick(sender, e);
        }

        private string GetSearchText() => filterTextBox.Text.Trim();

        /// <summary>The whole list is saved to a spreadsheet the user picks.</summary>
        private void OnCreateLocalClick(object sender, EventArgs e)
        {
            if (dataWorker.IsBusy) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = (string)GetHostProvider();
                dlg.FileName = (string)GetLocalSource();
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                statusLabel.Text = (string)GetProviderErlc();
                StartProgress();
                act = (string)GetPageRange(213578);
                dataWorker.RunWorkerAsync(new object[] { dlg.FileName });
            }
        }

        private void OnTabSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcTabControl.SelectedTab != tabPage2 || cityRelocation.LoadComplete) return;
            StartProgress();
            cityRelocation.LoadSetting();
        }

        /// <summary>The site's page about the IP manager; its address is in no file (a marker).</summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) =>
            IsEmptyValue(ConcatTwoStrings("[str:IPManagerFrm.LinkUrl]", GetWebsiteId(GetAppSettings())));

        private void StartProgress()
        {
            progressValue = 0;
            progressBar.Value = 0;
            progressBar.Visible = true;
            timer1.Start();
            ipGrid.Cursor = Cursors.WaitCursor;
            tssb_UpList.Enabled = createDropDownButton.Enabled = saveButton.Enabled = closeToolStripButton.Enabled = false;
        }

        private void StopProgress()
        {
            timer1.Stop();
            progressBar.Visible = false;
            tssb_UpList.Enabled = createDropDownButton.Enabled = selectionAvailable;
            UpdateToolStrip();
        }

        private void ShowInfo(object text) => ShowMessage(text);

        private static long IPToNumber(string ip) => CheckData.IpToInt(ip);

        private static object NoPermissionMessage() => GetCachedSource();
        private static object ServerDoneMessage() => GetPrimaryProvider();
        private static object LocalDoneMessage() => GetSecondaryProvider();
        private static string AddRecordTitle() => (string)GetAppSettingsValue();
        private static string EditRecordTitle() => (string)GetSecondaryConfig();
        private static string DeleteConfirmCaption() => (string)GetProviderName();
        private static string DeleteConfirmText() => (string)GetProviderConnection();
        private static string DeletingStatusText() => (string)GetProviderAvj();
        private static string LoadingStatusText() => (string)GetProviderSmc();
    }
}
