/*
 * Manages a list of source records on a Windows Forms screen, where each top-level SourceTree node
 * holds a SourceInFo in its Tag and the node's ImageIndex marks what is pending for it. Saving
 * walks the nodes and sends a create, update or delete call to SourceInFoManageModel according to
 * that index. It reloads the cache and rebuilds the tree only once every node has succeeded. Other
 * methods export the listed sources to a backup file, build the list query from the name filter,
 * swap a source with the one above it, and offer to save pending edits.
 */
using CRM.Common;
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace CRM.Manage
{
    public partial class SourceManage : CRMFormBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSourceList()
        {
            this.UseWaitCursor = true;
            //取得来源数据 
            SourceList = new List<SourceInFo>();
            // Only top-level nodes are read, and nodes whose Tag is not a SourceInFo are skipped,
            // so a tree of other nodes counts as empty and nothing is exported.
            foreach (TreeNode node in SourceTree.Nodes)
            {
                if (node.Tag is SourceInFo)
                {
                    SourceList.Add(node.Tag as SourceInFo);
                }
            }
            if (SourceList.Count <= 0)
            {
                ShowMessage(GetCachedItem(532072), GetCachedItem(197174), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                BakFileParam param = new BakFileParam();
                SetBakFileDataType(param, DataTableType.SourceInFo);
                SetBakFileValue(param, EncodeEntity(SourceList));
                // The file name is the current time in a cached format followed by a cached
                // suffix, so each export gets a name based on when it ran.
                SetBakFileName(param, DateTime.Now.ToString((string)GetCachedItem(532000)) + GetCachedItem(576380));
                string strMsg = (string)ExportBakFile(param);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ShowMessage((string)GetCachedItem(532044) + strMsg, GetCachedItem(197174), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Only this one result message disables the Save button; any other message is
                    // shown and leaves the button as it was.
                    if (strMsg == (string)GetCachedItem(532060))
                    {
                        SaveButton.Enabled = false;
                    }
                }
            }
            this.UseWaitCursor = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSources()
        {
            bool isSuccess = true;
            string notification = string.Empty;
            // With nothing to save, the method clears the wait cursor and returns without a
            // message.
            if (SourceTree.Nodes == null || SourceTree.Nodes.Count <= 0)
            {
                this.UseWaitCursor = false;
                return;
            }
            // Edits still sitting in the text boxes and check box are pushed into the current
            // source first; if UpdateCurrentSource returns false, the save stops before any node
            // is written.
            if (CurrentSource != null)
            {
                bool isChanged = false;
                if (KeywordTextBox.Text.Trim() != (string)GetSourceTitle(CurrentSource))
                {
                    isChanged = true;
                }
                if (CodeTextBox.Text.Trim() != (string)GetSourceComment(CurrentSource))
                {
                    isChanged = true;
                }
                if (StatusCheckBox.Checked != GetSourceStatus(CurrentSource))
                {
                    isChanged = true;
                }
                if (isChanged && !UpdateCurrentSource())
                {
                    return;
                }
            }
            this.UseWaitCursor = true;
            int i = 0;
            // The index is advanced by hand because a successful delete removes the node and the
            // next one slides into index i. For example, with nodes [A marked 5, B marked 4], A is
            // deleted, B moves to index 0 and is updated on the next pass, then i becomes 1 and
            // the loop ends.
            while (i < SourceTree.Nodes.Count)
            {
                TreeNode node = SourceTree.Nodes[i];
                if (!(node.Tag is SourceInFo))
                {
                    i++;
                    continue;
                }
                // CurrentSource is reassigned for each node, so after the loop it refers to the
                // last source processed.
                CurrentSource = node.Tag as SourceInFo;
                // ImageIndex holds the pending operation: 3 and 6 create, 4 updates, 5 deletes, 7
                // counts as a failure without calling Save, and any other value is left alone. A
                // success resets the icon to 1 or 0 from the source's status, so a failed node
                // keeps its marker and is sent again on the next save.
                switch (node.ImageIndex)
                {
                    case 3:
                        {
                            notification = CacheDataMange.SourceInFoManageModel.Save(CurrentSource, DataOperationType.Create);
                            // The reply is lowercased and compared with one cached string; any
                            // other reply marks the whole save as failed, but the loop still goes
                            // on to the remaining nodes.
                            if (notification.ToLower() != (string)GetCachedItem(9148))
                            {
                                isSuccess = false;
                            }
                            else
                            {
                                node.ImageIndex = GetSourceStatus(CurrentSource) ? 1 : 0;
                            }
                            break;
                        }
                    case 4:
                        {
                            notification = CacheDataMange.SourceInFoManageModel.Save(CurrentSource, DataOperationType.Update);
                            if (notification.ToLower() != (string)GetCachedItem(9148))
                            {
                                isSuccess = false;
                            }
                            else
                            {
                                node.ImageIndex = GetSourceStatus(CurrentSource) ? 1 : 0;
                            }
                            break;
                        }
                    case 5:
                        {
                            notification = CacheDataMange.SourceInFoManageModel.Save(CurrentSource, DataOperationType.Delete);
                            if (notification.ToLower() != (string)GetCachedItem(9148))
                            {
                                isSuccess = false;
                            }
                            else
                            {
                                SourceTree.Nodes.Remove(node);
                                continue;
                            }
                            break;
                        }
                    case 6:
                        {
                            // Unlike index 3, index 6 records the current user's id and name as
                            // the creator before creating.
                            SetCreateUserId(CurrentSource, GetCurrentUserId());
                            SetCreateUserName(CurrentSource, GetCurrentUserName());
                            notification = CacheDataMange.SourceInFoManageModel.Save(CurrentSource, DataOperationType.Create);
                            if (notification.ToLower() != (string)GetCachedItem(9148))
                            {
                                isSuccess = false;
                            }
                            else
                            {
                                node.ImageIndex = GetSourceStatus(CurrentSource) ? 1 : 0;
                            }
                            break;
                        }
                    case 7:
                        {
                            isSuccess = false;
                            break;
                        }
                    default: break;
                }
                i++;
            }
            if (!isSuccess)
            {
                ShowMessage(GetCachedItem(532096), GetCachedItem(8962), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The cache reload and tree rebuild run only when no node failed.
                IsModified = false;
                GetCachedSource(CacheDataMange.SourceInFoManageModel);
                RefreshSourceTree();
            }
            this.UseWaitCursor = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildQueryString()
        {
            string query = (string)GetCachedItem(532148);
            string field = (string)GetCachedItem(193876);
            string order = (string)GetCachedItem(532202);
            if (!string.IsNullOrEmpty(NameTextBox.Text.Trim()))
            {
                query = query + GetCachedItem(54676);
                // The trimmed name is matched against two fields in turn, with each single quote
                // doubled so that a quote typed in the name stays inside the quoted value.
                query = string.Concat(new string[] { query, field, (string)GetCachedItem(532258), NameTextBox.Text.Trim().Replace("'", "''"), (string)GetCachedItem(11612) });
                field = (string)GetCachedItem(187182);
                query = string.Concat(new string[] { query, field, (string)GetCachedItem(195998), NameTextBox.Text.Trim().Replace("'", "''"), (string)GetCachedItem(11612) });
                query = query + GetCachedItem(11560);
            }
            // The ordering part is appended whether or not a name filter was added.
            query = query + order;
            QueryText = query;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ConfirmSave()
        {
            if (IsModified)
            {
                DialogResult result = ShowMessage(GetCachedItem(532290), GetCachedItem(8962), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SaveSources();
                }
            }
            // The result is true on every path, whether the user declines or the save fails, so
            // callers always go on.
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSourceUp()
        {
            // The first node has nothing above it, so nothing moves.
            if (SelectedIndex - 1 < 0) return;
            TreeNode currentNode = SourceTree.Nodes[SelectedIndex];
            TreeNode previousNode = SourceTree.Nodes[SelectedIndex - 1];
            SourceInFo currentInfo = currentNode.Tag as SourceInFo;
            SourceInFo previousInfo = previousNode.Tag as SourceInFo;

            // The create times stay with their tree positions while the records swap. For example,
            // with A at index 2 (time t2) and B at index 1 (time t1), A ends at index 1 holding t1
            // and B ends at index 2 holding t2.
            DateTime createTime = GetCreateTime(currentInfo);
            SetCreateTime(currentInfo, GetCreateTime(previousInfo));
            SetCreateTime(previousInfo, createTime);

            currentNode.Tag = previousInfo;
            previousNode.Tag = currentInfo;

            // For each of the two swapped nodes, its state is applied and then UpdateCurrentSource
            // is called, in that order.
            ApplyNodeState(currentNode);
            UpdateCurrentSource();
            ApplyNodeState(previousNode);
            UpdateCurrentSource();
        }
    }
}
