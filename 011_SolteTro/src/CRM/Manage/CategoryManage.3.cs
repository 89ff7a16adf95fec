/*
 * Handles the category editing form's tree actions. Selecting a category node loads its fields
 * into the editor and splits the category keys between two trees. Removing the current category
 * either deletes it or deactivates it, depending on whether any clients reference it. Two helpers
 * step the selection up or down. The methods share currentNode, currentCategory and SelectedIndex:
 * SelectCategoryNode reads SelectedIndex to set the button states and writes currentNode and
 * currentCategory, which SaveCategory2 then uses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public partial class CategoryManage : CRMFormBase
    {
        #region TreeView树事件

        /// <summary>
        ///  选中分类节点，并将分类信息显示到编辑区域
        /// </summary>
        private void SelectCategoryNode(TreeNode m_Node)
        {
            // All four buttons start disabled and are re-enabled by position. With 5 nodes and
            // SelectedIndex 4, MoveDown and Confirm stay off; with SelectedIndex 0, Edit and
            // Cancel stay off.
            CancelButton.Enabled = false;
            ConfirmButton.Enabled = false;
            EditButton.Enabled = false;
            MoveDownButton.Enabled = false;
            if (!(SelectedIndex >= CategoryTree.Nodes.Count - 1))
            {
                MoveDownButton.Enabled = true;
                ConfirmButton.Enabled = true;
            }

            if (!(SelectedIndex <= 0))
            {
                EditButton.Enabled = true;
                CancelButton.Enabled = true;
            }

            try
            {
                bool bl;
                // Only a node whose Tag is a CategoryInFo is loaded; any other node changes
                // nothing beyond the button states set above.
                bl = (m_Node != null && m_Node.Tag != null && m_Node.Tag is CategoryInFo);
                if (bl)
                {
                    // When moving from a different node that was being edited, each editor field
                    // is compared with the stored category, and any difference calls
                    // ValidateCategory before the new node is loaded.
                    if (currentNode != null && currentCategory != null && m_Node != currentNode)
                    {
                        bool show = false;
                        if ((NameTextBox.Text.Trim() != currentCategory.Title)) show = true;
                        if ((CodeTextBox.Text.Trim() != currentCategory.Comment)) show = true;
                        if (ActiveCheckBox.Checked != currentCategory.Status) show = true;
                        if (HeaderLabel.Tag != null && HeaderLabel.Tag.ToString() != currentCategory.ColorValue) show = true;
                        // Joins the names of the AvailableTree nodes with commas, so nodes A and B
                        // give "A,B". This matches the format of ProhibitUser, so the two can be
                        // compared as plain strings.
                        String folderName = "";
                        if ((AvailableTree.Nodes != null))
                        {
                            foreach (TreeNode item in AvailableTree.Nodes)
                            {
                                if ((folderName == ""))
                                {
                                    folderName = item.Name;
                                }
                                else
                                {
                                    folderName = folderName + "," + item.Name;
                                }
                            }
                        }

                        // The key list is only compared when ProhibitUser is set; a null value
                        // never marks the form as changed.
                        if ((currentCategory.ProhibitUser != null))
                        {
                            if ((currentCategory.ProhibitUser.Trim() != folderName)) show = true;
                        }

                        if (show) ValidateCategory();
                    }

                    if (CategoryTree.SelectedNode != m_Node)
                        CategoryTree.SelectedNode = m_Node;
                    currentNode = m_Node;
                    SaveButton.Enabled = false;

                    // The fields are first reset to defaults and then overwritten from
                    // currentCategory below.
                    NameTextBox.Text = "";
                    CodeTextBox.Text = "";
                    HeaderLabel.BackColor = Color.White;
                    ActiveCheckBox.Checked = false;
                    HeaderLabel2.Text = GetCurrentUserName();
                    CodeLabel.Text = DateTime.Now.ToString();
                    HeaderLabel.ForeColor = Color.Black;
                    HeaderLabel.BackColor = Color.White;
                    ActiveCheckBox.Checked = true;
                    currentCategory = currentNode.Tag as CategoryInFo;
                    NameTextBox.Text = currentCategory.Title;
                    CodeTextBox.Text = currentCategory.Comment;
                    // A non-empty ColorValue is parsed as an HTML color and also stored in
                    // HeaderLabel.Tag, which the change check above reads back.
                    if (!string.IsNullOrEmpty(currentCategory.ColorValue))
                    {
                        HeaderLabel.BackColor = ColorTranslator.FromHtml(currentCategory.ColorValue);
                        HeaderLabel.ForeColor = Color.White;
                        HeaderLabel.Tag = currentCategory.ColorValue;
                    }
                    else
                    {
                        HeaderLabel.BackColor = Color.White;
                        HeaderLabel.ForeColor = Color.Black;
                        HeaderLabel.Tag = "";
                    }

                    ActiveCheckBox.Checked = currentCategory.Status;
                    HeaderLabel2.Text = currentCategory.CreateUserName;
                    CodeLabel.Text = currentCategory.CreateTime.ToString();
                    SaveButton.Enabled = true;

                    // BeginUpdate suspends redrawing while nodes are added; each call is matched
                    // by an EndUpdate after the loop.
                    AssignedTree.Nodes.Clear();
                    AvailableTree.Nodes.Clear();
                    AssignedTree.BeginUpdate();
                    AvailableTree.BeginUpdate();

                    int i = 0;
                    // The counter i runs alongside the loop, so categoryKeys[i] is the current
                    // key.
                    foreach (string item in categoryKeys)
                    {
                        TreeNode lm = new TreeNode();
                        lm.Name = categoryKeys[i];
                        lm.SelectedImageIndex = 0;
                        lm.ToolTipText = "";
                        lm.Tag = categoryKeys[i];
                        lm.Text = categoryKeys[i];
                        // ProhibitUser is split on commas and empty entries are skipped. For
                        // "A,,B", keys A and B go to AvailableTree and every other key goes to
                        // AssignedTree. When ProhibitUser is null, the key is added to neither
                        // tree.
                        if (currentCategory.ProhibitUser != null)
                        {
                            string[] br = currentCategory.ProhibitUser.Split(',');
                            bool bol = false;
                            for (int j = 0; j < br.Length; j++)
                            {
                                if ((br[j] == ""))
                                {
                                }
                                else
                                {
                                    if ((br[j] == categoryKeys[i]))
                                    {
                                        AvailableTree.Nodes.Add(lm);
                                        bol = true;
                                        break;
                                    }
                                }
                            }

                            if (bol == false) AssignedTree.Nodes.Add(lm);
                        }

                        i++;
                    }

                    AssignedTree.EndUpdate();
                    AvailableTree.EndUpdate();
                    NameTextBox.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while loading is passed to LoginMsg.ErrorMsg instead of
                // propagating.
                LoginMsg.ErrorMsg(ex);
            }
        }

        #endregion

        #region 菜单事件

        /// <summary>
        ///  删除当前分类；分类下存在客户时，确认后改为停用该分类。
        /// </summary>
        private void SaveCategory2()
        {
            // Returns without doing anything unless the current node carries a CategoryInFo.
            if (currentNode == null || currentNode.Tag == null || !(currentNode.Tag is CategoryInFo))
            {
                return;
            }

            // Nodes with ImageIndex 3 or above 5 take the else branch. That branch only removes
            // the node from the tree and clears the current selection, without saving anything.
            if (currentNode.ImageIndex != 3 && currentNode.ImageIndex <= 5)
            {
                CategoryInFo model = currentNode.Tag as CategoryInFo;
                int CountNum = 0;
                // Counts the clients whose Category column equals the current category's Id; any
                // single quotes in the Id are doubled.
                string sql = "select count(ClientID) from ClientInFoModel where Category='" +
                             Convert.ToString(currentCategory.Id).Replace("'", "''") + "'";
                SQLiteCRMDbContext Ecntams = (CRM.Manage.GlobalData.CreateContext());
                try
                {
                    CountNum = Ecntams.ClientInFoModel.QuerySingle<int>(sql);
                }
                finally
                {
                    // The context is disposed in the finally block, so it is released even if the
                    // query throws.
                    if ((Ecntams != null)) Ecntams.Dispose();
                }

                // With no referencing clients, the category is deleted outright. Otherwise, once
                // the user confirms with OK, it is kept but saved with Status false; Cancel leaves
                // both the data and the tree unchanged.
                if (CountNum <= 0)
                {
                    CacheDataMange.CategoryInFoManageModel.Save(model, DataOperationType.Delete);
                    CategoryTree.Nodes.Remove(currentNode);
                }
                else
                {
                    DialogResult result = MessageBox.Show("是否要删除？提示：删除后子分类和文件夹将会被删除", "系统提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if ((result == DialogResult.OK))
                    {
                        model.Status = false;
                        CacheDataMange.CategoryInFoManageModel.Save(model, DataOperationType.Update);
                        CategoryTree.Nodes.Remove(currentNode);
                    }
                }
            }
            else
            {
                CategoryTree.Nodes.Remove(currentNode);
                currentCategory = null;
                currentNode = null;
                // After removal, the first remaining root node, if there is one, becomes selected.
                if (CategoryTree.Nodes.Count > 0)
                {
                    CategoryTree.SelectedNode = CategoryTree.Nodes[0];
                }
            }
        }

        #endregion

        #region 小按钮

        /// <summary>
        ///  选中上一个节点
        /// </summary>
        private void MoveUp()
        {
            // Stops at the first node; otherwise it decrements SelectedIndex and selects the root
            // node at that index.
            if ((SelectedIndex - 1) < 0) return;
            SelectedIndex = SelectedIndex - 1;
            CategoryTree.SelectedNode = CategoryTree.Nodes[SelectedIndex];
        }

        /// <summary>
        ///  选中下一个节点
        /// </summary>
        private void MoveDown()
        {
            // Stops at the last node, so with 3 nodes a SelectedIndex of 2 stays where it is;
            // otherwise it advances and selects the next root node.
            if ((SelectedIndex + 1) >= CategoryTree.Nodes.Count) return;
            SelectedIndex = SelectedIndex + 1;
            CategoryTree.SelectedNode = CategoryTree.Nodes[SelectedIndex];
        }

        #endregion
    }
}
