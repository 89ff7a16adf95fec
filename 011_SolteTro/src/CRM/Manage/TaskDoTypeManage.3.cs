/*
 * Saves the business-type edits held in a tree, builds a filtered query text, asks about saving
 * unsaved changes when the form closes, and swaps a node with its neighbour. Each root node's Tag
 * holds a TaskDoTypeInFo, and the node's ImageIndex tells SaveTaskDoType2 which save operation to
 * send for it. SaveTaskDoType2 first writes back any edit pending in the detail controls, then
 * walks every node and calls TaskDoTypeInFoManageModel.Save. Only when every save succeeds does it
 * clear IsModified, refresh the cache and reload the tree. MoveNodeUp and MoveNodeDown depend on
 * CurrentNodeIndex, which must point at a valid node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static CRM.Manage.DataManage.CacheDataMange;
using CRM.Models;
namespace CRM.Manage
{
    /// <summary>
    /// 业务类型管理类
    /// </summary>
    public partial class TaskDoTypeManage:CRMFormBase
    {
        /// <summary>
        /// 数据保存并提交
        /// </summary>
        private void SaveTaskDoType2()
        {
            bool success = true;
            string result = string.Empty;
            // With no nodes there is nothing to save, so the wait cursor is cleared and the method
            // returns at once.
            if (taskTree.Nodes == null || taskTree.Nodes.Count <= 0)
            {
                this.UseWaitCursor = false;
                return;
            }
            // Compares the five detail controls with CurrentTaskDoType. If any one differs and
            // ApplyCurrentEdit returns false, saving stops before the wait cursor is set and
            // before any node is touched.
            if (CurrentTaskDoType != null)
            {
                //用来确定修改过的东西
                bool changed = false;
                if (DescriptionTextBox.Text.Trim() != CurrentTaskDoType.TaskTypeName)
                    changed = true;
                if (CodeTextBox.Text.Trim() != CurrentTaskDoType.TaskTypeComment)
                    changed = true;
                if (HOT3tDeSM9g.Checked != CurrentTaskDoType.IsVoucher)
                    changed = true;
                if (KindComboBox.SelectedIndex != (int)CurrentTaskDoType.TaskTypeVoucherType)
                    changed = true;
                if (DefaultCheckBox.Checked != CurrentTaskDoType.TaskTypeStatus)
                    changed = true;
                if (changed && !ApplyCurrentEdit())
                    return;
            }
            this.UseWaitCursor = true;
            int i = 0;
            TreeNode tr;//树节点
            // A while loop is used instead of foreach because a successful delete removes nodes
            // from the collection during the walk.
            while (i < taskTree.Nodes.Count)
            {
                tr = taskTree.Nodes[i];
                if (!(tr.Tag is TaskDoTypeInFo))
                {
                    i++;
                    continue;
                }
                // CurrentTaskDoType is overwritten with each node's object, so after the loop it
                // refers to the last tagged node.
                CurrentTaskDoType = tr.Tag as TaskDoTypeInFo;
                // Image index 3, 4 and 6 send Create, Update and Create. Index 5 sends Delete, and
                // index 7 only marks the run as failed. Any other index is left unsaved.
                switch (tr.ImageIndex)
                {
                    case 3:
                        result = TaskDoTypeInFoManageModel.Save(CurrentTaskDoType, DataOperationType.Create);
                        // Save reports success as a string that must equal "true" in any letter
                        // case. On success the node's image becomes 1 or 0 from TaskTypeStatus, so
                        // a later save skips it.
                        if (result.ToLower() != "true")
                            success = false;
                        else
                            tr.ImageIndex = CurrentTaskDoType.TaskTypeStatus ? 1 : 0;
                        break;
                    case 4:
                        result = TaskDoTypeInFoManageModel.Save(CurrentTaskDoType, DataOperationType.Update);
                        if (result.ToLower() != "true")
                            success = false;
                        else
                            tr.ImageIndex = CurrentTaskDoType.TaskTypeStatus ? 1 : 0;
                        break;
                    case 5:
                        result = TaskDoTypeInFoManageModel.Save(CurrentTaskDoType, DataOperationType.Delete);
                        if (result.ToLower() != "true")
                        {
                            success = false;
                            // This break leaves only the switch, so i++ still runs and a node
                            // whose delete failed stays in the tree.
                            break;
                        }
                        taskTree.Nodes.Remove(tr);
                        // Skips i++ because removing the node shifts the next node into index i.
                        // For example, deleting node 2 of 5 makes the old node 3 the new node 2.
                        continue;
                    case 6:
                        // Nodes with index 6 get the current user stamped as creator before the
                        // Create save.
                        CurrentTaskDoType.CreateUserId = GetCurrentUserId();
                        CurrentTaskDoType.CreateUserName = GetCurrentUserName();
                        result = TaskDoTypeInFoManageModel.Save(CurrentTaskDoType, DataOperationType.Create);
                        if (result.ToLower() != "true")
                            success = false;
                        else
                            tr.ImageIndex = CurrentTaskDoType.TaskTypeStatus ? 1 : 0;
                        break;
                    case 7:
                        success = false;
                        break;
                    default:
                        break;
                }
                i++;
            }
            // On any failure the tree is not reloaded, so failed nodes keep their pending image
            // index and are sent again on the next save.
            if (!success)
            {
                MessageBox.Show("[text 532096]", "[text 8962]", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.UseWaitCursor = false;
                return;
            }
            IsModified = false;
            TaskDoTypeInFoManageModel.GetCachedData();
            ReloadTree();
            this.UseWaitCursor = false;
        }
        /// <summary>
        /// 生成查询条件
        /// </summary>
        private void BuildQueryText()
        {
            string query = "[text 532148]";
            string field = "[text 193876]";
            string order = "[text 532202]";
            if (!string.IsNullOrEmpty(NameTextBox.Text.Trim()))
            {
                // Single quotes in the name are doubled, so O'Brien becomes O''Brien inside the
                // query text.
                string name = NameTextBox.Text.Trim().Replace("'", "''");
                query = query + "[text 54676]";
                query = query + field + "[text 195762]" + name + "[text 11612]";
                field = "[text 187182]";
                query = query + field + "[text 195998]" + name + "[text 11612]";
                query = query + "[text 11560]";
            }
            // The order text is always appended. With an empty name box, only the base text and
            // the order text are combined.
            query = query + order;
            QueryText = query;
        }
        /// <summary>
        /// 关闭前提示保存修改过的数据
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            if (!IsModified)
                return true;
            // Only a Yes answer triggers a save. Every path returns true.
            DialogResult answer = MessageBox.Show("[text 532290]", "[text 8962]", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer != DialogResult.Yes)
                return true;
            SaveTaskDoType2();
            return true;
        }
        /// <summary>
        /// 向上位置调整
        /// </summary>
        private void MoveNodeUp()
        {          
            // Moving up from index 0 does nothing.
            if (CurrentNodeIndex - 1 < 0)
                return;
            TreeNode tr = taskTree.Nodes[CurrentNodeIndex];
            TreeNode previous = taskTree.Nodes[CurrentNodeIndex - 1];
            TaskDoTypeInFo objInfo = tr.Tag as TaskDoTypeInFo;
            TaskDoTypeInFo previousInfo = previous.Tag as TaskDoTypeInFo;
            // Swaps the CreateTime values as well as the Tags, so each tree position keeps its
            // original time. For example, moving index 3 (time B) up past index 2 (time A) leaves
            // index 2 holding the moved item with time A.
            DateTime dt = objInfo.CreateTime;
            objInfo.CreateTime = previousInfo.CreateTime;
            previousInfo.CreateTime = dt;
            tr.Tag = previousInfo;
            previous.Tag = objInfo;
            // Each swapped node is shown and then ApplyCurrentEdit is called for it, one after the
            // other.
            ShowNode(tr);
            ApplyCurrentEdit();
            ShowNode(previous);
            ApplyCurrentEdit();
        }
        /// <summary>
        /// 向下位置调整
        /// </summary>
        private void MoveNodeDown()
        {
            // Moving down from the last index does nothing.
            if (CurrentNodeIndex + 1 >= taskTree.Nodes.Count)
                return;
            TreeNode tr = taskTree.Nodes[CurrentNodeIndex];
            TreeNode next = taskTree.Nodes[CurrentNodeIndex + 1];
            TaskDoTypeInFo objInfo = tr.Tag as TaskDoTypeInFo;
            TaskDoTypeInFo nextInfo = next.Tag as TaskDoTypeInFo;
            DateTime dt = objInfo.CreateTime;
            objInfo.CreateTime = nextInfo.CreateTime;
            nextInfo.CreateTime = dt;
            tr.Tag = nextInfo;
            next.Tag = objInfo;
            ShowNode(tr);
            ApplyCurrentEdit();
            ShowNode(next);
            ApplyCurrentEdit();
        }
        /// <summary>
        /// 页面触发动作
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            //验证修改过的东西
            e.Cancel = ConfirmDiscardChanges(); //保存用户输入的信息
            // The close is not cancelled: e.Cancel ends up false whatever the prompt answer was.
            e.Cancel = false;
        }
    }
}
