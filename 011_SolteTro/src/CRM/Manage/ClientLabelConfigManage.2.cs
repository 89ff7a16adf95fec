/*
 * Imports client label configurations from backup files into the configuration tree, exports the
 * tree's labels to a backup file, and saves pending tree changes through
 * ClientLabelConfigManageModel. Each root node carries a ClientLabelConfig in its Tag and an
 * ImageIndex that marks its pending state. Import adds nodes as 6 (new) or 7 (title clash). The
 * save pass reads 3, 4, 5 and 6 as create, update, delete and create-with-current-user, then
 * resets each successful node to 1 or 0 by enabled status. The labelConfigs list and the IsDirty
 * flag are shared with the rest of the form.
 */
using CRM.Common;
using static CRM.Manage.DataManage.CacheDataMange;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class ClientLabelConfigManage : CRMFormBase
    {
        private void LoadLabelConfigs()
        {
            #region 绑定客户标签
            List<BakFileParam> fileParamClientLabels = FileManage.Import(DataTableType.ClientLabelConfig);
            List<ClientLabelConfig> listClientLabelConfigs = new List<ClientLabelConfig>();
            if (fileParamClientLabels != null)
            {
                bool hasNullData = false;
                foreach (BakFileParam fileParamClientLabel in fileParamClientLabels)
                {
                    // A parameter is used only if its data type is CategoryInFo and its value is
                    // non-empty. CategoryInFo is also the type SaveTreeConfigs writes, so exported
                    // files can be read back here.
                    hasNullData = GetBakFileDataType(fileParamClientLabel) != DataTableType.CategoryInFo || IsNullOrEmptyText(GetBakFileValue(fileParamClientLabel));
                    if (!hasNullData)
                    {
                        List<ClientLabelConfig> modelConfos = new List<ClientLabelConfig>();
                        DecodeEntity(modelConfos, GetBakFileValue(fileParamClientLabel));
                        foreach (ClientLabelConfig item in modelConfos)
                        {
                            // Duplicates across several files are dropped with List.Contains, so
                            // ClientLabelConfig's own equality decides what counts as the same
                            // label.
                            if (!listClientLabelConfigs.Contains(item))
                            {
                                listClientLabelConfigs.Add(item);
                            }
                        }
                    }
                }
            }

            // When nothing usable was imported, the form is left untouched: no fields are cleared
            // and IsDirty is unchanged.
            if (listClientLabelConfigs.Count <= 0)
                return;
            #endregion

            // A non-empty id box means a label is being edited, so it is cleared before the
            // imported nodes are added.
            if (!string.IsNullOrEmpty(idTextBox.Text.Trim()))
            {
                idTextBox.Text = string.Empty;
                ClearData();
            }

            IsDirty = true;

            #region 重新绑定
            foreach (ClientLabelConfig item in listClientLabelConfigs)
            {
                bool isAdd = true;
                bool bSysUploadData = true;
                // Only root nodes are scanned, in order, and the scan stops at the first node
                // whose id or title matches. An id match skips the item, while a title match still
                // adds it but marks it as a clash. For example, if the first matching node has the
                // same title but a different id, the item is added with image 7.
                foreach (TreeNode nodesm in ConfigTree.Nodes)
                {
                    if (!(nodesm.Tag is ClientLabelConfig))
                        continue;

                    ClientLabelConfig nodesmehContent = nodesm.Tag as ClientLabelConfig;
                    if (TextEquals(TrimText(GetLabelId(nodesmehContent)), TrimText(GetLabelId(item))))
                    {
                        isAdd = false;
                        break;
                    }

                    if (TextEquals(TrimText(GetLabelTitle(nodesmehContent)), TrimText(GetLabelTitle(item))))
                    {
                        bSysUploadData = false;
                        break;
                    }
                }

                if (isAdd)
                {
                    TreeNode node = new TreeNode();
                    node.Tag = item;
                    SetTreeNodeText(node, GetLabelTitle(item));
                    SetTreeNodeToolTip(node, GetLabelComment(item));

                    // Image 6 marks an imported label that SaveCurrentConfig will create. Image 7
                    // marks a title clash that SaveCurrentConfig never saves.
                    if (bSysUploadData)
                        node.ImageIndex = 6;
                    else
                        node.ImageIndex = 7;

                    // Nodes without a colour value keep the tree's default colours. White text is
                    // set only together with a custom background.
                    if (!IsNullOrEmptyText(GetLabelColorValue(item)))
                    {
                        node.BackColor = ParseHtmlColor(GetLabelColorValue(item));
                        node.ForeColor = Color.White;
                    }

                    ConfigTree.Nodes.Add(node);
                    // The item is added to labelConfigs as well as to the tree, keeping the list
                    // in step with the nodes.
                    labelConfigs.Add(item);
                }
            }
            #endregion
        }

        private void SaveTreeConfigs()
        {
            UseWaitCursor = true;

            // labelConfigs is rebuilt from every tagged root node, whatever its image, so the
            // export includes nodes still marked for deletion or clash.
            labelConfigs = new List<ClientLabelConfig>();
            foreach (TreeNode nodesm in ConfigTree.Nodes)
            {
                if (!(nodesm.Tag is ClientLabelConfig))
                    continue;

                labelConfigs.Add(nodesm.Tag as ClientLabelConfig);
            }

            if (labelConfigs.Count <= 0)
            {
                ShowMessageBox("请点击新增客户标签，创建标签！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The cursor must be reset here because this early return skips the reset at the
                // end.
                UseWaitCursor = false;
                return;
            }

            BakFileParam fileParam = new BakFileParam();
            SetBakFileDataType(fileParam, DataTableType.CategoryInFo);
            SetBakFileValue(fileParam, EncodeEntity(labelConfigs));
            // The file name is the current time as yyyyMMddHHmmss followed by a fixed suffix with
            // the .xmlb extension.
            SetBakFileName(fileParam, GetCurrentTime().ToString("yyyyMMddHHmmss") + "新增客户标签.xmlb");

            string result = (string)ExportBakFile(fileParam);
            if (!string.IsNullOrEmpty(result))
            {
                ShowMessageBox("导出结果：" + result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Only the exact success text disables editButton. Any other non-empty result is
                // shown but leaves the button enabled.
                if (result == "导出成功")
                    editButton.Enabled = false;
            }

            UseWaitCursor = false;
        }

        private void SaveCurrentConfig()
        {
            bool allSaved = true;
            string result = string.Empty;

            // With no nodes, nothing is saved and DialogResult stays unset.
            if (ConfigTree.Nodes == null || ConfigTree.Nodes.Count <= 0)
            {
                UseWaitCursor = false;
                return;
            }

            // Edits in the form fields that are not yet applied are pushed into the selected label
            // first. If ApplyEditedValues returns false, the save stops before any node is sent.
            if (SelectedConfig != null)
            {
                bool isChanged = false;

                if (!TextEquals(ValueTextBox.Text.Trim(), GetLabelTitle(SelectedConfig)))
                    isChanged = true;

                if (!TextEquals(NameTextBox.Text.Trim(), GetLabelComment(SelectedConfig)))
                    isChanged = true;

                if (EnabledRadio.Checked != GetLabelStatus(SelectedConfig))
                    isChanged = true;

                // The colour is compared only when StatusLabel.Tag holds a value.
                if (StatusLabel.Tag != null && IsTextDifferent(StatusLabel.Tag.ToString(), GetLabelColorValue(SelectedConfig)))
                    isChanged = true;

                if (Convert.ToInt32(OrderUpDown.Value) != GetLabelNumberValue(SelectedConfig))
                    isChanged = true;

                if (isChanged && !ApplyEditedValues())
                    return;
            }

            UseWaitCursor = true;

            // A manual index is used because a successful delete removes the node and must not
            // advance the index.
            int index = 0;
            while (index < ConfigTree.Nodes.Count)
            {
                TreeNode node = ConfigTree.Nodes[index];
                if (!(node.Tag is ClientLabelConfig))
                {
                    index++;
                    continue;
                }

                // SelectedConfig is reassigned for each node, so after the loop it refers to the
                // last tagged node visited.
                SelectedConfig = node.Tag as ClientLabelConfig;

                switch (node.ImageIndex)
                {
                    case 3:
                        result = ClientLabelConfigManageModel.Save(SelectedConfig, DataOperationType.Create);
                        // The result is lowercased before comparison. On success the image becomes
                        // 1 if the label is enabled or 0 if not, which clears its pending mark.
                        if (result.ToLower() != "执行成功")
                            allSaved = false;
                        else if (GetLabelStatus(SelectedConfig))
                            node.ImageIndex = 1;
                        else
                            node.ImageIndex = 0;
                        break;
                    case 4:
                        result = ClientLabelConfigManageModel.Save(SelectedConfig, DataOperationType.Update);
                        if (result.ToLower() != "执行成功")
                            allSaved = false;
                        else if (GetLabelStatus(SelectedConfig))
                            node.ImageIndex = 1;
                        else
                            node.ImageIndex = 0;
                        break;
                    case 5:
                        result = ClientLabelConfigManageModel.Save(SelectedConfig, DataOperationType.Delete);
                        if (result.ToLower() != "执行成功")
                        {
                            allSaved = false;
                            break;
                        }

                        // After removal the next node shifts into this index, so continue skips
                        // the increment. A failed delete keeps the node with image 5 for a later
                        // retry.
                        ConfigTree.Nodes.Remove(node);
                        continue;
                    case 6:
                        // Imported labels get the current user recorded as their creator before
                        // they are created.
                        SetLabelCreateUserId(SelectedConfig, GetCurrentUserId());
                        SetLabelCreateUserName(SelectedConfig, GetCurrentUserName());
                        result = ClientLabelConfigManageModel.Save(SelectedConfig, DataOperationType.Create);
                        if (result.ToLower() != "执行成功")
                            allSaved = false;
                        else if (GetLabelStatus(SelectedConfig))
                            node.ImageIndex = 1;
                        else
                            node.ImageIndex = 0;
                        break;
                    case 7:
                        // Title-clash nodes are never sent, and each one makes the save report a
                        // partial failure.
                        allSaved = false;
                        break;
                    default:
                        break;
                }

                index++;
            }

            if (!allSaved)
            {
                ShowMessageBox("部分客户标签保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Only a fully successful pass returns OK and clears IsDirty. After a failure,
                // nodes already saved keep their new images, so a repeat save retries only the
                // rest.
                DialogResult = DialogResult.OK;
                IsDirty = false;
                ClearData();
            }

            UseWaitCursor = false;
        }
    }
}
