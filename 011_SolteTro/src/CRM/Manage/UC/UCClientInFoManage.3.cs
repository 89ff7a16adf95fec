/*
 * Handles the client management control's detail caption, export, menu restriction and click
 * dispatch. Toolbar, menu and button handlers read the clicked item's name and route it to actions
 * such as load, save, clone, new, delete, view, search, export or paging. The two menu handlers
 * map names to integer command ids through dictionaries that are built on first use and cached in
 * LookupTables fields, then switch on the id. Export checks that the grid has rows, asks for a
 * target file, locks the toolbars and layout, detaches grid event handlers and passes the chosen
 * file name to ExportWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CRM.Models;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoManage : UCEditBase
    {
        #region 加载数据

        /// <summary>
        /// 刷新详细页中客户的媒体文件数
        /// </summary>
        private void RefreshClientInfo()
        {
            // The caption is reset first so that an earlier client's count does not stay when no
            // client is selected or the new count is zero.
            SetControlText(DetailTabPage, LookupByIndex(197108));
            if (SelectedClient == null)
                return;
            // The cached context is cast to SQLiteCRMDbContext, and the using block disposes it
            // once the count is read.
            using (SQLiteCRMDbContext db = (SQLiteCRMDbContext)GetCacheDbContext())
            {
                // The filter string is built from three parts with the selected client's id in the
                // middle. The caption changes only for a positive count: a count of 3, for
                // example, gives a caption with "3" between two looked-up parts.
                int count = CountMediaFileConfigs(db.MediaFileConfigModel, ConcatThreeStrings(LookupByIndex(185524), GetClientId(SelectedClient), LookupByIndex(64904)));
                if (count > 0)
                    SetControlText(DetailTabPage, ConcatThreeStrings(LookupByIndex(197122), count.ToString(), LookupByIndex(46750)));
            }
        }

        /// <summary>
        /// 导出客户信息到文件
        /// </summary>
        private void ExportClientsToFile()
        {
            // An empty grid stops the export with an information message before any dialog opens.
            if (GetGridRowCount(GetGridRows(dataGrid)) <= 0)
            {
                ShowMessageBoxWithButtons(LookupByIndex(197156), LookupByIndex(197174), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            SetFileDialogFilter(dialog, ResolveCachedValue());
            // The suggested file name puts the current date and time, formatted with a looked-up
            // format string, between a looked-up prefix and suffix.
            SetFileDialogFileName(dialog, ConcatThreeStrings(LookupByIndex(6990), GetCurrentDateTime().ToString((string)LookupByIndex(197132)), LookupByIndex(63374)));
            SetSaveOverwritePrompt(dialog, true);
            // If the dialog is cancelled, nothing in the UI is changed.
            if (ShowCommonDialog(dialog) != DialogResult.OK)
                return;
            try
            {
                // Delegate removal matches by target and method, so new EventHandler instances are
                // enough to detach the OnSelectionChanged and OnCellFormatting handlers. The
                // toolbars are then disabled, the wait cursor is shown, both split panels
                // collapse, and the save and refresh buttons get images 15 and 16 from the list
                // along with new texts.
                FillClientInfoGrid();
                RemoveGridSelectionChangedHandler(dataGrid, new EventHandler(OnSelectionChanged));
                RemoveCellFormattingHandler(dataGrid, new DataGridViewCellFormattingEventHandler(OnCellFormatting));
                SetUseWaitCursor(this, true);
                SetControlEnabled(MainToolStrip, false);
                SetControlEnabled(PagingTools, false);
                SetControlEnabled(SecondaryToolStrip, false);
                SetToolStripItemImage(SaveButton, GetImageAt(GetImageListImages(ToolImageList), 15));
                SetToolStripItemText(SaveButton, LookupByIndex(193836));
                SetPanel2Collapsed(MainSplitContainer, true);
                SetToolStripItemText(RefreshButton, LookupByIndex(193714));
                SetToolStripItemImage(RefreshButton, GetImageAt(GetImageListImages(ToolImageList), 16));
                SetPanel1Collapsed(LeftSplitContainer, true);
                // If ExportWorker is already running, no second run starts, and the method returns
                // with the UI in the state set above.
                if (IsWorkerBusy(ExportWorker))
                    return;
                //在后台执行导出动作
                RunWorkerInBackground(ExportWorker, new object[] { GetFileDialogFileName(dialog) });
            }
            catch (Exception ex)
            {
                // Any exception raised during setup is logged and not rethrown, so the calling
                // click handler returns normally.
                LogException(ex);
            }
        }

        /// <summary>
        /// 非管理员时禁用部分菜单
        /// </summary>
        private void DisableMenuItems()
        {
            try
            {
                // Items are disabled only when JudgeSiteAndCommitCustomData returns true and the
                // user is not an administrator. In every other case the menus stay as they are,
                // and any exception is swallowed.
                if (!JudgeSiteAndCommitCustomData())
                    return;
                if (IsAdministrator())
                    return;
                SetToolStripItemEnabled(ExportButton, false);
                SetToolStripItemEnabled(PrintButton, false);
                SetToolStripItemEnabled(ExportMenuItem, false);
                SetToolStripItemEnabled(OptionsMenuItem, false);
                SetToolStripItemEnabled(HelpMenuItem, false);
                SetControlEnabled(FirstButton, false);
                SetControlEnabled(SearchButton, false);
            }
            catch
            { }
        }

        #endregion

        #region 菜单点击

        /// <summary>
        /// 工具栏按钮按下事件
        /// </summary>
        private void HandleMainToolStripClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only ToolStripButton clicks are handled. Other item types on the strip are ignored.
            if (!(GetClickedToolStripItem(e) is ToolStripButton))
                return;
            String Value = GetToolStripItemName(GetClickedToolStripItem(e)).ToString();
            if (Value == null)
                return;
            // The name-to-command table is built once, on the first click, and stored in
            // LookupTables so later clicks only do a lookup. Dictionary.Add throws if two
            // looked-up names are equal.
            if (LookupTables.NameIdTable058 == null)
            {
                Dictionary<string, int> table = new Dictionary<string, int>(8);
                table.Add((string)LookupByIndex(9638), 0);
                table.Add((string)LookupByIndex(9658), 1);
                table.Add((string)LookupByIndex(532624), 2);
                table.Add((string)LookupByIndex(532536), 3);
                table.Add((string)LookupByIndex(197188), 4);
                table.Add((string)LookupByIndex(642104), 5);
                table.Add((string)LookupByIndex(642140), 6);
                table.Add((string)LookupByIndex(191872), 7);
                LookupTables.NameIdTable058 = table;
            }
            int CmdIndex;
            // Names that are not in the table are ignored without any message.
            if (!LookupTables.NameIdTable058.TryGetValue(Value, out CmdIndex))
            {
                return;
            }
            // Ids 0 to 7 follow the order of the table entries above. For example, a button named
            // like the string at index 191872 maps to 7 and starts the export.
            switch (CmdIndex)
            {
                case 0:
                    LoadClientList();
                    break;
                case 1:
                    SaveClients();
                    break;
                case 2:
                    CloneClient();
                    break;
                case 3:
                    NewClient();
                    break;
                case 4:
                    DeleteClient();
                    break;
                case 5:
                    ViewClient();
                    break;
                case 6:
                    ShowSearchPanel();
                    break;
                case 7:
                    ExportClientsToFile();
                    break;
            }
        }

        /// <summary>
        /// 分页工具栏按钮事件
        /// </summary>
        private void HandleToolbarAction(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(GetClickedToolStripItem(e) is ToolStripButton))
                return;
            string name = GetToolStripItemName(GetClickedToolStripItem(e)).ToString();
            if (name == null)
                return;
            // The first-page button sets page index 1 and refreshes the view directly. The other
            // three buttons call the paging helpers.
            if (AreStringsEqual(name, LookupByIndex(11814)))
            {
                SetPageIndex(PagingTools.PagingParam, 1);
                RefreshEditDataView(this);
            }
            else if (AreStringsEqual(name, LookupByIndex(190456)))
            {
                GoToPreviousPage();
            }
            else if (AreStringsEqual(name, LookupByIndex(190402)))
            {
                GoToNextPage();
            }
            else if (AreStringsEqual(name, LookupByIndex(191788)))
            {
                GoToLastPage();
            }
        }

        #endregion

        /// <summary>
        /// 窗体关闭时事件
        /// </summary>
        private void DisableClientMenuOnClose(object sender, CancelEventArgs e)
        {
            try
            {
                // On close, only the client menu item is hidden. Any exception is swallowed and
                // the cancel flag is left untouched.
                SetToolStripItemVisible(ClientMenuItem, false);
            }
            catch
            { }
        }

        /// <summary>
        /// 按键捕捉
        /// </summary>
        private void HandleMenuItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            String Value = GetToolStripItemName(GetClickedToolStripItem(e)).ToString();
            if (Value == null)
                return;
            // This uses the same lazy table pattern with six entries, kept in its own LookupTables
            // field, separate from the toolbar table.
            if (LookupTables.NameIdTable059 == null)
            {
                Dictionary<string, int> table = new Dictionary<string, int>(6);
                table.Add((string)LookupByIndex(189192), 0);
                table.Add((string)LookupByIndex(189262), 1);
                table.Add((string)LookupByIndex(189334), 2);
                table.Add((string)LookupByIndex(189406), 3);
                table.Add((string)LookupByIndex(189076), 4);
                table.Add((string)LookupByIndex(189104), 5);
                LookupTables.NameIdTable059 = table;
            }
            int ItemIndex;
            if (!LookupTables.NameIdTable059.TryGetValue(Value, out ItemIndex))
            {
                return;
            }
            switch (ItemIndex)
            {
                case 0:
                    LoadClientList();
                    break;
                case 1:
                    SaveClients();
                    break;
                // This command only expands the detail panel and never collapses it. Collapsing is
                // done by the hide-detail button.
                case 2:
                    //展开详细
                    if (IsSplitPanel2Collapsed(MainSplitContainer))
                        SetPanel2Collapsed(MainSplitContainer, false);
                    break;
                case 3:
                    ShowSingleClient();
                    break;
                case 4:
                    SetPageIndex(PagingTools.PagingParam, 1);
                    RefreshEditDataView(this);
                    break;
                case 5:
                    // Copying needs a selected key. Without one, the click does nothing.
                    if (SelectedKey == null)
                        return;
                    SetClipboardData(SelectedKey);
                    break;
            }
        }

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        private void HandleButtonClick(object sender, EventArgs e)
        {
            if (!(sender is Button))
                return;
            // The control's name is cast to string, and buttons without a name are ignored.
            string name = (string)GetControlName(sender as Button);
            if (name == null)
                return;
            if (AreStringsEqual(name, LookupByIndex(7176)))
            {
                // The search button is disabled while SearchClients runs and is enabled again in
                // finally, even if the search throws. Exceptions are swallowed.
                try
                {
                    SetControlEnabled(SearchButton, false);
                    SearchClients();
                }
                catch
                { }
                finally
                {
                    SetControlEnabled(SearchButton, true);
                }
            }
            else if (AreStringsEqual(name, LookupByIndex(189630)))
            {
                try
                {
                    // FirstButton is guarded the same way around SaveClients, so it can't be
                    // clicked again until the save returns or fails.
                    SetControlEnabled(FirstButton, false);
                    SaveClients();
                }
                catch
                { }
                finally
                {
                    SetControlEnabled(FirstButton, true);
                }
            }
            else if (AreStringsEqual(name, LookupByIndex(197246)))
            {
                //隐藏详细
                SetPanel2Collapsed(MainSplitContainer, true);
            }
            else if (AreStringsEqual(name, LookupByIndex(188822)))
            {
                ResetSearchForm();
            }
            else if (AreStringsEqual(name, LookupByIndex(188892)))
            {
                // This resets paging to page 1 and reloads the view, the same as the first-page
                // toolbar button.
                SetPageIndex(PagingTools.PagingParam, 1);
                RefreshEditDataView(this);
            }
        }

        /// <summary>
        /// 单元格点击事件，选中对应客户
        /// </summary>
        private void HandleCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a negative row index and are ignored.
            if (GetCellEventRowIndex(e) < 0)
                return;
            // The named key cell of the clicked row is read. A null value stops here, and
            // otherwise the value's string form selects the client.
            if (GetGridCellValue(GetGridCellByName(GetGridRowCells(GetGridRowAt(GetGridRows(dataGrid), GetCellEventRowIndex(e))), LookupByIndex(10360))) == null)
                return;
            string key = GetGridCellValue(GetGridCellByName(GetGridRowCells(GetGridRowAt(GetGridRows(dataGrid), GetCellEventRowIndex(e))), LookupByIndex(10360))).ToString();
            SelectClient(key);
        }
    }
}
