/*
 * Handles the toolbar, menu and grid events of a WeiXin client list and fills its filter combo
 * boxes. A grid click looks up the selected row's id in clientInFoByKey, stores the result in
 * clientInfo and enables the client actions. EditClientInFo and the edit button use that stored
 * client, so a row must be selected first. Clicked items are routed by the string in their Tag to
 * refresh, edit, group-manager and message-history actions. The group and QR-code combo boxes are
 * rebuilt with placeholder entries at the top, and index 0 is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;
using System.Linq;
using CRM;

namespace WeiXin.Config
{
    public partial class UCWeiXinClientInFoManage : UCWeiXinConfigBase
    {
        /// <summary>
        /// Does nothing until a grid selection has set clientInfo; after that it opens the client
        /// editor.
        /// </summary>
        private void OnEditButtonClick(object sender, EventArgs e)
        {
            if (clientInfo == null)
            {
                return;
            }
            OpenClientEditor();
        }
        private void OnToolButtonClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only buttons carry a paging command; separators and other item kinds are ignored.
            // The Tag is cast directly, so a button whose Tag is not a string would throw.
            if (!(e.ClickedItem is ToolStripButton))
                return;
            HandlePagingCommand((string)e.ClickedItem.Tag);
        }
        private void OnGridClick(object sender, EventArgs e)
        {
            if (!(sender is DataGridView))
                return;
            LoadClientInFos();
        }


        /// <summary>
        /// Every client action is disabled first, so the actions stay disabled whenever the method
        /// returns early. They are enabled again only after clientInfo has been replaced.
        /// </summary>
        private void LoadClientInFos()
        {
            Rectangle rect;
            string clientId = null;
            bool noSelection = false;
            filterPanel.Visible = false;
            refreshButton.Enabled = false;
            deleteButton.Enabled = false;
            importButton.Enabled = false;
            disableMenuItem.Enabled = false;
            resetMenuItem.Enabled = false;
            enableMenuItem.Enabled = false;
            noSelection = clientInFoGrid.SelectedRows.Count <= 0;
            if (noSelection)
            {
                return;
            }
            // Only the first selected row counts, and its first cell holds the key into
            // clientInFoByKey. A null cell value would throw here rather than reach the empty
            // check.
            clientId = clientInFoGrid.SelectedRows[0].Cells[0].Value.ToString();
            if (string.IsNullOrEmpty(clientId))
            {
                return;
            }
            // The display rectangle of column 1 in the selected row is passed to ShowSessionPanel.
            // It is measured before the panel is shown.
            rect = clientInFoGrid.GetCellDisplayRectangle(1, clientInFoGrid.SelectedRows[0].Index, false);
            // Replaces the client that EditClientInFo and the editor read.
            clientInfo = clientInFoByKey[clientId];
            ShowSessionPanel(rect);
            refreshButton.Enabled = true;
            deleteButton.Enabled = true;
            importButton.Enabled = true;
            disableMenuItem.Enabled = true;
            resetMenuItem.Enabled = true;
            enableMenuItem.Enabled = true;
        }
        /// <summary>
        /// Copies the selected client's name, main group code and WXID into a ClientInFoParam, with
        /// WeiXinCode as SystemCode, and hands it to the advanced-edit dialog shown with
        /// ShowDialog.
        /// </summary>
        private void EditClientInFo()
        {
            CRM.ClientInFoParam myClientParam = null;
            myClientParam = new CRM.ClientInFoParam();
            myClientParam.SystemCode = WeiXinCode;
            myClientParam.Name = clientInfo._Name;
            myClientParam.GroupCode = clientInfo._主分组Code;
            myClientParam.WeiXinCode = clientInfo._WXID;
            CRM.Manage.ClientInFoAdvancedEdit frm = new CRM.Manage.ClientInFoAdvancedEdit(myClientParam);
            frm.ShowDialog();
        }
        private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string dw = null;
            dw = (string)e.ClickedItem.Tag;
            if (dw == null)
                return;
            // The Tag is compared with each command in turn, and an unknown Tag falls through
            // without any action. "LocationToUser" loads history for a range that starts and ends
            // at the current time.
            if (dw == "LocationToUser")
            {
                LoadHistoryMessages(DateTime.Now, DateTime.Now, true);
                return;
            }
            if (dw == "SynClientInfFromCrm")
            {
                RefreshConfigDataGridView(this);
                return;
            }
            if (dw == "EditClientAdvancedCRM")
            {
                EditClientInFo();
                return;
            }
            if (dw == "InitInfFromCRM")
            {
                OpenClientEditor();
                return;
            }
        }
        private void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string key = null;
            int intValue = default;
            Dictionary<string, int> clientRtNumDic = default;
            key = (string)e.ClickedItem.Tag;
            if (key == null)
            {
                return;
            }
            // The name-to-number table is built on the first click and stored in
            // LookupTables.NameIdTable094, and later clicks reuse it. Its capacity of 9 matches
            // the nine entries.
            if (LookupTables.NameIdTable094 == null)
            {
                clientRtNumDic = new Dictionary<string, int>(9);
                clientRtNumDic.Add("Advanced", 0);
                clientRtNumDic.Add("RefeshOP", 1);
                clientRtNumDic.Add("LocationToUserInMsg", 2);
                clientRtNumDic.Add("SendMessage", 3);
                clientRtNumDic.Add("LocationToUser", 4);
                clientRtNumDic.Add("SynClientInfFromCrm", 5);
                clientRtNumDic.Add("EditClientAdvancedCRM", 6);
                clientRtNumDic.Add("InitInfFromCRM", 7);
                clientRtNumDic.Add("UploadHeadImage", 8);
                LookupTables.NameIdTable094 = clientRtNumDic;
            }
            // A Tag that is not in the table ends the handler silently.
            if (!LookupTables.NameIdTable094.TryGetValue(key, out intValue))
            {
                return;
            }
            switch (intValue)
            {
                // Resets to page 1 before refreshing so the new results start from the first page.
                case 0:
                    pagingParam.PageIndex = 1;
                    RefreshConfigDataGridView(this);
                    break;
                case 1:
                    RefreshClientList(false);
                    break;
                case 2:
                    ResetSearchForm();
                    break;
                case 3:
                    OpenClientEditor();
                    break;
                case 4:
                    LoadHistoryMessages(DateTime.Now, DateTime.Now, true);
                    break;
                // Tags map differently here than in OnMenuItemClicked. For example,
                // "SynClientInfFromCrm" maps to 5 and runs UpdateToolbarState, while the menu
                // handler refreshes the grid directly for the same Tag.
                case 5:
                    UpdateToolbarState();
                    break;
                case 6:
                    UpdateButtonStates();
                    break;
                case 7:
                    OpenGroupManager();
                    break;
                case 8:
                    EditClientInFo();
                    break;
            }
        }
        /// <summary>
        /// The trimmed text of saveButton acts as a two-state toggle. Any text other than
        /// "MessageDateRegion" becomes that text and unchecks the filter. That exact text checks
        /// the filter, resets the date range and switches to "LocationMessgeDateRegion". The grid
        /// is refreshed in both cases.
        /// </summary>
        private void UpdateToolbarState()
        {
            if (saveButton.Text.Trim() != "MessageDateRegion")
            {
                saveButton.Text = "MessageDateRegion";
                filterCheckBox.Checked = false;
            }
            else
            {
                filterCheckBox.Checked = true;
                ResetDatePickers();
                saveButton.Text = "LocationMessgeDateRegion";
            }
            RefreshConfigDataGridView(this);
        }
        private void ResetDatePickers()
        {
            // Starts the range Global.SendMessageToUserExpireTime hours back. A value of 48, for
            // example, gives a window from two days ago up to now.
            startTimePicker.Value = DateTime.Now.AddHours(-Global.SendMessageToUserExpireTime);
            endTimePicker.Value = DateTime.Now;
        }
        private void OpenGroupManager()
        {
            GroupManager _GM = new GroupManager(WeiXinCode);
            ShowControl(_GM);
        }
        private void SelectUserByName(string userName)
        {
            // Rebinding happens even for a null or empty name, which then keeps whatever selection
            // the binding left.
            clientComboBox.DataSource = Global.UserList;
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }
            // Selects the first item whose ToString equals the name. When nothing matches, the
            // selection stays as the binding set it.
            for (int i = 0; i < clientComboBox.Items.Count; i++)
            {
                object item = clientComboBox.Items[i];
                if (item != null && item.ToString() == userName)
                {
                    clientComboBox.SelectedIndex = i;
                    break;
                }
            }
        }
        private void LoadGroupComboBox()
        {
            List<WeiXinGroup> lstGroup = default;
            try
            {
                // Clearing DataSource first drops the old binding, so the members can be set
                // before the new list is bound. If loading fails, the box stays unbound and the
                // exception is only logged.
                groupComboBox.DataSource = null;
                lstGroup = WeiXin.Common.GroupManage.GetGroupInFos(WeiXinCode);
                // The entry with Id -1 goes in at index 0, so the default selection below is this
                // placeholder.
                lstGroup.Insert(0, new WeiXinGroup
                {
                    Id = -1,
                    Count = 0,
                    Name = "-全部-",
                });
                groupComboBox.DisplayMember = "CmbGroup";
                groupComboBox.ValueMember = "CmbGroup";
                groupComboBox.DataSource = lstGroup;
                groupComboBox.SelectedIndex = 0;
            }
            catch (Exception _e)
            {
                LogException(_e);
            }
        }
        private void LoadQrcodeComboBox()
        {
            List<QrcodeInFo> lstqr = default;
            QrcodeInFo[] _lstQuickRe = default;
            try
            {
                qrcodeComboBox.DataSource = null;
                lstqr = WeiXin.Common.CacheQrcodeManager.GetCacheQrcodeInFo(WeiXinCode);
                // The array is two longer than the cache, and the cached codes are copied starting
                // at index 2. Slots 0 and 1 are left for the ID -1 and ID 0 placeholders, so three
                // cached codes give five items.
                _lstQuickRe = new QrcodeInFo[lstqr.Count + 2];
                lstqr.CopyTo(0, _lstQuickRe, 2, lstqr.Count);
                _lstQuickRe[0] = new QrcodeInFo
                {
                    ID = -1,
                    CodeName = "-全部-",
                };
                _lstQuickRe[1] = new QrcodeInFo
                {
                    ID = 0,
                    CodeName = "新朋友",
                };
                qrcodeComboBox.DisplayMember = "cmb_CacheQrcode";
                qrcodeComboBox.ValueMember = "cmb_CacheQrcode";
                qrcodeComboBox.DataSource = _lstQuickRe;
                qrcodeComboBox.SelectedIndex = 0;
            }
            catch (Exception _e)
            {
                LogException(_e);
            }
        }
        /// <summary>
        /// The trimmed text of editButton is the toggle state and also sets isBusy. Switching to
        /// "创建群" sets isBusy to true and hides the filter panel. Switching to "随机" clears isBusy.
        /// </summary>
        private void UpdateButtonStates()
        {
            if (editButton.Text.Trim() != "随机")
            {
                editButton.Text = "随机";
                isBusy = false;
            }
            else
            {
                editButton.Text = "创建群";
                isBusy = true;
                filterPanel.Visible = false;
            }
        }
    }
}
