/*
 * Moves extended-item configurations between the item tree, backup files and the data cache.
 * LoadItemConfigs merges configurations from imported backup entries into the tree, and
 * ImportItemConfigs writes every configuration in the tree out to one backup file. SaveItemConfig
 * sends each tree node to the cache as a create, update or delete, chosen by the node's image
 * index. The node image index is the state the three methods share: loading sets 6 or 7, saving
 * reads 3 to 7 and sets 0 or 1 on success. IsLoading is set true by loading and cleared only after
 * a fully successful save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Common;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ExtendItemConfigManage : CRMFormBase
    {
        private void LoadItemConfigs()
        {
            // The import can return null, which leaves models empty so the method returns before
            // touching the form.
            List<BakFileParam> param = FileManage.Import(DataTableType.ExtendItemConfig);
            List<ExtendItemConfig> models = new List<ExtendItemConfig>();
            if (param != null)
            {
                foreach (BakFileParam item in param)
                {
                    // Only SourceInFo entries with a non-empty Param1 carry configurations, so all
                    // other imported entries are skipped.
                    if (item.ImportType != DataTableType.SourceInFo || string.IsNullOrEmpty(item.Param1)) continue;
                    List<ExtendItemConfig> modelList = new List<ExtendItemConfig>();
                    PopulateConfigs(modelList, item.Param1);
                    foreach (ExtendItemConfig model in modelList)
                    {
                        // Duplicates across backup entries are dropped using ExtendItemConfig's
                        // own equality, so the first copy read wins.
                        if (!models.Contains(model))
                        {
                            models.Add(model);
                        }
                    }
                }
            }
            if (models.Count <= 0)
            {
                return;
            }
            // The name box and editor are cleared only when the box holds non-blank text, so the
            // editor state is not tied to a config about to change.
            if (!string.IsNullOrEmpty(NameTextBox.Text.Trim()))
            {
                NameTextBox.Text = string.Empty;
                ResetEditor();
            }
            IsLoading = true;

            foreach (ExtendItemConfig model in models)
            {
                bool isNew = true;
                bool isUnique = true;
                // Each node is checked for an Id match first and then a Title match, and the first
                // hit ends the scan. A node with the same Title seen before any node with the same
                // Id marks the model as non-unique while it still counts as new.
                foreach (TreeNode node in ItemTree.Nodes)
                {
                    if (node.Tag == null || !(node.Tag is ExtendItemConfig)) continue;
                    ExtendItemConfig existing = node.Tag as ExtendItemConfig;
                    if (string.Equals(existing.Id.Trim(), model.Id.Trim()))
                    {
                        isNew = false;
                        break;
                    }
                    if (string.Equals(existing.Title.Trim(), model.Title.Trim()))
                    {
                        isUnique = false;
                        break;
                    }
                }

                // Models whose Id is already in the tree are ignored rather than merged. New ones
                // get image 6 when their Title is free and 7 when it clashes, and SaveItemConfig
                // later creates 6 and refuses 7.
                if (isNew)
                {
                    TreeNode node = new TreeNode();
                    node.Tag = model;
                    node.Text = model.Title;
                    node.ToolTipText = model.DefaultContent;
                    node.ImageIndex = isUnique ? 6 : 7;
                    ItemTree.Nodes.Add(node);
                    ConfigList.Add(model);
                }
            }
        }

        private void ImportItemConfigs()
        {
            UseWaitCursor = true;
            // ConfigList is rebuilt from the tree on every call, so it reflects unsaved and
            // imported nodes as well as cached ones.
            ConfigList = new List<ExtendItemConfig>();
            foreach (TreeNode node in ItemTree.Nodes)
            {
                if (node.Tag == null || !(node.Tag is ExtendItemConfig)) continue;
                ConfigList.Add(node.Tag as ExtendItemConfig);
            }

            if (ConfigList.Count <= 0)
            {
                MessageBox.Show((string)LookupByIndex(532072), (string)LookupByIndex(197174),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                UseWaitCursor = false;
                return;
            }

            BakFileParam param = new BakFileParam();
            param.ImportType = DataTableType.SourceInFo;
            // The whole list is encoded into one SourceInFo entry, the same shape LoadItemConfigs
            // reads back through Param1.
            param.Param1 = (string)EncodeEntity(ConfigList);
            param.FileName = GetCurrentTime().ToString((string)LookupByIndex(532000)) + (string)LookupByIndex(852618);
            string result = (string)ExportBakFile(param);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show((string)LookupByIndex(532044) + result, (string)LookupByIndex(197174),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only this one result value disables the save button; any other non-empty result
                // is just shown to the user.
                if (string.Equals(result, (string)LookupByIndex(532060)))
                {
                    SaveButton.Enabled = false;
                }
            }
            UseWaitCursor = false;
        }

        private void SaveItemConfig()
        {
            bool flag = true;
            string result = string.Empty;

            // With an empty tree there is nothing to save and the method returns without any
            // message.
            if (ItemTree.Nodes.Count <= 0)
            {
                UseWaitCursor = false;
                return;
            }

            if (CurrentConfig != null)
            {
                bool changed = false;
                if (!string.Equals(DisplayNameTextBox.Text.Trim(), CurrentConfig.Title))
                {
                    changed = true;
                }
                if (TypeComboBox.SelectedIndex != (int)CurrentConfig.DataType)
                {
                    changed = true;
                }
                if (EnabledCheckBox.Checked != CurrentConfig.IsOnly)
                {
                    changed = true;
                }
                if (!string.Equals(CodeTextBox.Text.Trim(), CurrentConfig.DefaultContent))
                {
                    changed = true;
                }
                // Input is validated only when the open config differs from the editor fields, and
                // a failed check stops the whole save before any node is written.
                if (changed && !CheckInput())
                {
                    return;
                }
            }

            UseWaitCursor = true;
            int index = 0;
            while (index < ItemTree.Nodes.Count)
            {
                TreeNode node = ItemTree.Nodes[index];
                if (node.Tag == null || !(node.Tag is ExtendItemConfig))
                {
                    index++;
                    continue;
                }

                // CurrentConfig is reassigned for each node, so after the loop it refers to the
                // last config node processed.
                CurrentConfig = node.Tag as ExtendItemConfig;
                switch (node.ImageIndex)
                {
                    case 3:
                    case 6:
                        CurrentConfig.CreateUserId = GetCurrentUserId();
                        CurrentConfig.CreateUserName = GetCurrentUserName();
                        result = DataManage.CacheDataMange.ExtendItemConfigManageModel.Save(CurrentConfig, DataOperationType.Create);
                        if (!string.Equals(result.ToLower(), (string)LookupByIndex(9148)))
                        {
                            flag = false;
                        }
                        else
                        {
                            node.ImageIndex = CurrentConfig.IsOnly ? 1 : 0;
                        }
                        break;

                    case 4:
                        CurrentConfig.CreateUserId = GetCurrentUserId();
                        CurrentConfig.CreateUserName = GetCurrentUserName();
                        result = DataManage.CacheDataMange.ExtendItemConfigManageModel.Save(CurrentConfig, DataOperationType.Update);
                        if (!string.Equals(result.ToLower(), (string)LookupByIndex(9148)))
                        {
                            flag = false;
                        }
                        else
                        {
                            node.ImageIndex = CurrentConfig.IsOnly ? 1 : 0;
                        }
                        break;

                    case 5:
                        result = DataManage.CacheDataMange.ExtendItemConfigManageModel.Save(CurrentConfig, DataOperationType.Delete);
                        if (!string.Equals(result.ToLower(), (string)LookupByIndex(9148)))
                        {
                            flag = false;
                        }
                        else
                        {
                            // After removal the following nodes shift down one place, so continue
                            // skips the index++. For example, with nodes A, B and C, deleting B at
                            // index 1 moves C to index 1, which is read next.
                            ItemTree.Nodes.Remove(node);
                            continue;
                        }
                        break;

                    // Nodes with a Title clash are never written and make the whole save report
                    // failure.
                    case 7:
                        flag = false;
                        break;
                }
                index++;
            }

            // On any failure the unsaved nodes keep their image index, so a later save tries them
            // again. The editor is reset and the cache reloaded only when every node succeeded.
            if (!flag)
            {
                MessageBox.Show((string)LookupByIndex(532096), (string)LookupByIndex(8962),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                IsLoading = false;
                ResetEditor();
                GetCachedConfigs(DataManage.CacheDataMange.ExtendItemConfigManageModel);
            }
            UseWaitCursor = false;
        }
    }
}
