/*
 * Manages extension item configurations shown as nodes in a tree, each node carrying its
 * ExtendItemConfig in Tag. Creating an item adds and selects an unsaved node. Binding a node first
 * compares the edit fields with the current config and calls SaveModifiedItem if they differ, then
 * loads the node's config into the fields. Deleting goes through a reference check and
 * ExtendItemConfigManageModel.Save for stored nodes, or only removes the node from the tree. The
 * methods share currentNode, CurrentConfig, operationType and currentIndex.
 */
using CRM.Manage.DataManage;
using static CRM.Manage.DataManage.CacheDataMange;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CRM.Manage
{
    /// <summary>
    /// 扩展项管理
    /// </summary>
    public partial class ExtendItemConfigManage : CRMFormBase
    {
        /// <summary>
        /// 新建扩展项
        /// </summary>
        private void CreateItem()
        {
            // Create mode is what later lets the binding method enable the type combo box and the
            // checkbox for this node.
            this.operationType = DataOperationType.Create;
            ExtendItemConfig newitem = new ExtendItemConfig();
            // The "N" format gives 32 hex digits with no hyphens.
            newitem.ConfigId = Guid.NewGuid().ToString("N");
            newitem.ExtendItemDataType = this.dataType;
            newitem.ConfigTitle = "新建扩展项";
            newitem.IsOnly = true;
            newitem.CreateTime = GetCurrentTime();
            newitem.CreateUserId = GetCurrentUserId();
            newitem.CreateUserName = GetCurrentUserName();

            TreeNode child = new TreeNode();
            child.Tag = newitem;
            child.Text = newitem.ConfigTitle;
            child.ToolTipText = newitem.DefaultContent;
            // Image index 3 marks an unsaved node, so SaveCurrentItem only removes it from the
            // tree.
            child.ImageIndex = 3;
            this.IsLoading = true;
            this.ItemTree.Nodes.Add(child);
            this.ItemTree.SelectedNode = child;
        }

        /// <summary>
        /// 绑定树形节点
        /// </summary>
        /// <param name="node"></param>
        private void UpdateButtonStates(TreeNode node)
        {
            // Every button starts disabled and is re-enabled by position: with 5 nodes and
            // currentIndex 0, edit and save turn on while new and cancel stay off; at currentIndex
            // 4 it is the reverse.
            this.cancelButton.Enabled = false;
            this.saveButton.Enabled = false;
            this.newButton.Enabled = false;
            this.editButton.Enabled = false;
            if (this.currentIndex < this.ItemTree.Nodes.Count - 1)
            {
                this.editButton.Enabled = true;
                this.saveButton.Enabled = true;
            }
            if (this.currentIndex > 0)
            {
                this.newButton.Enabled = true;
                this.cancelButton.Enabled = true;
            }
            this.deleteButton.Enabled = false;
            this.EnabledCheckBox.Enabled = false;
            this.TypeComboBox.Enabled = false;
            try
            {
                // Returning here leaves delete, the checkbox and the type combo box disabled.
                if (node == null || node.Tag == null || !(node.Tag is ExtendItemConfig))
                {
                    return;
                }
                //切换节点前检查当前项是否已修改
                if (this.currentNode != null && this.CurrentConfig != null && node != this.currentNode)
                {
                    bool changed = false;
                    if (this.DisplayNameTextBox.Text.Trim() != this.CurrentConfig.ConfigTitle)
                    {
                        changed = true;
                    }
                    // The combo index is compared with the enum's integer value, so the item order
                    // in the combo box must match the enum.
                    if (this.TypeComboBox.SelectedIndex != (int)this.CurrentConfig.ExtendItemDataType)
                    {
                        changed = true;
                    }
                    if (this.EnabledCheckBox.Checked != this.CurrentConfig.IsOnly)
                    {
                        changed = true;
                    }
                    if (this.CodeTextBox.Text.Trim() != this.CurrentConfig.DefaultContent)
                    {
                        changed = true;
                    }
                    if (changed)
                    {
                        // The save happens before the fields are overwritten below; without it the
                        // pending edits would be lost.
                        SaveModifiedItem();
                    }
                }
                // The guard keeps the selection from being set again when the node is already
                // selected.
                if (this.ItemTree.SelectedNode != node)
                {
                    this.ItemTree.SelectedNode = node;
                }
                this.currentNode = node;
                this.deleteButton.Enabled = false;
                // The fields are reset to defaults first and then filled from the node's config.
                this.TypeComboBox.SelectedIndex = 0;
                this.DisplayNameTextBox.Text = string.Empty;
                this.CodeTextBox.Text = string.Empty;
                this.captionLabel.Text = GetCurrentUserName();
                this.valueLabel.Text = GetCurrentTime().ToString();
                this.EnabledCheckBox.Checked = true;

                this.CurrentConfig = this.currentNode.Tag as ExtendItemConfig;
                this.DisplayNameTextBox.Text = this.CurrentConfig.ConfigTitle;
                this.CodeTextBox.Text = this.CurrentConfig.DefaultContent;
                this.EnabledCheckBox.Checked = this.CurrentConfig.IsOnly;
                this.captionLabel.Text = this.CurrentConfig.CreateUserName;
                this.valueLabel.Text = this.CurrentConfig.CreateTime.ToString();
                this.deleteButton.Enabled = true;
                this.TypeComboBox.SelectedIndex = (int)this.CurrentConfig.ExtendItemDataType;
                //新建时允许修改类型
                if (this.operationType == DataOperationType.Create)
                {
                    this.EnabledCheckBox.Enabled = true;
                    this.TypeComboBox.Enabled = true;
                }
                if (this.CurrentConfig.IsOnly)
                {
                    this.EnabledCheckBox.Enabled = true;
                }
                this.DisplayNameTextBox.Focus();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so the controls stay as far as the method had set
                // them.
                LogException(ex);
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        private void SaveCurrentItem()
        {
            if (this.currentNode == null || this.currentNode.Tag == null || !(this.currentNode.Tag is ExtendItemConfig))
            {
                return;
            }
            // Only nodes whose image index is not 3 and is at most 5 go through the reference
            // check and the stored delete; any others are only removed from the tree.
            if (this.currentNode.ImageIndex != 3 && this.currentNode.ImageIndex <= 5)
            {
                ExtendItemConfig exItem = this.currentNode.Tag as ExtendItemConfig;
                int cnt = 0;
                string sql = string.Concat("DELETE FROM ExtendItemInFoModel WHERE ItemSysCode='", this.CurrentConfig.ConfigId, "';");
                using (SQLiteCRMDbContext ctx = new SQLiteCRMDbContext())
                {
                    cnt = ctx.ExtendItemInFoModel.SqlQuery(sql).Count();
                }
                // Any row returned for the config's id blocks the removal with an error message.
                if (cnt > 0)
                {
                    MessageBox.Show(@"已存在相关引用,无法删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // After the stored delete, this path returns without clearing currentNode or
                // CurrentConfig and without selecting another node.
                ExtendItemConfigManageModel.Save(exItem, DataOperationType.Delete);
                this.ItemTree.Nodes.Remove(this.currentNode);
                return;
            }
            //移除树节点
            this.ItemTree.Nodes.Remove(this.currentNode);
            // The references are cleared so that the next binding does not compare the fields
            // against a removed item; then the first node is selected if one remains.
            this.CurrentConfig = null;
            this.currentNode = null;
            if (this.ItemTree.Nodes.Count > 0)
            {
                this.ItemTree.SelectedNode = this.ItemTree.Nodes[0];
            }
        }

        /// <summary>
        /// 选中下一个节点
        /// </summary>
        private void AddTreeNodes()
        {
            // With 3 nodes and currentIndex 2, 3 >= 3, so nothing changes.
            if (this.currentIndex + 1 >= this.ItemTree.Nodes.Count)
            {
                return;
            }
            this.currentIndex++;
            this.ItemTree.SelectedNode = this.ItemTree.Nodes[this.currentIndex];
        }

        /// <summary>
        /// 选中上一个节点
        /// </summary>
        private void RemoveTreeNodes()
        {
            // At index 0 the method returns and the selection stays unchanged.
            if (this.currentIndex - 1 < 0)
            {
                return;
            }
            this.currentIndex--;
            this.ItemTree.SelectedNode = this.ItemTree.Nodes[this.currentIndex];
        }
    }
}
