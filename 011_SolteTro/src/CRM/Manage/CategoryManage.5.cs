/*
 * Saves the category tree and keeps the form's edit state in step. SaveCategory first compares the
 * edit controls with currentCategory and calls ValidateCategory only if something differs. It then
 * walks CategoryTree and picks create, update or delete for each node from its image index, and
 * clears HasChanges only if every save succeeds. ConfirmSaveChanges offers that save when the form
 * closes. BuildDisplayText puts together ResultText from resource strings and the remark box.
 * MoveNodeUp and MoveNodeDown swap two adjacent categories by exchanging their create times and
 * node tags.
 */
using CRM.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using static CRM.Manage.DataManage.CacheDataMange;

namespace CRM.Manage
{
    public partial class CategoryManage : CRMFormBase
    {
        #region //设置类别
        /// <summary>
        /// Builds an in-memory comparison first, then persists each tagged node in tree order. The
        /// tree is read through GetTreeViewNodes on every pass because delete removes nodes during
        /// the loop.
        /// </summary>
        private void SaveCategory()
        {
            // Starts as true, and any single failed node turns it false for the whole pass.
            bool success = true;
            string result = string.Empty;
            // An empty tree has nothing to persist, so the wait cursor is cleared and the method
            // leaves before it is ever set on.
            if (GetTreeViewNodes(CategoryTree) == null || GetTreeNodeCount(GetTreeViewNodes(CategoryTree)) <= 0)
            {
                SetControlUseWaitCursor(this, false);
                return;
            }
            // Only the category shown in the editor is checked for unsaved field edits. Other
            // nodes are saved as their image index dictates.
            if (currentCategory != null)
            {
                bool changed = false;
                if (!AreStringsEqual(TrimString(GetControlText(NameTextBox)), GetCategoryTitle(currentCategory)))
                {
                    changed = true;
                }
                if (!AreStringsEqual(TrimString(GetControlText(CodeTextBox)), GetCategoryComment(currentCategory)))
                {
                    changed = true;
                }
                if (GetCheckBoxChecked(ActiveCheckBox) != GetCategoryStatus(currentCategory))
                {
                    changed = true;
                }
                if (GetControlTag(HeaderLabel) != null && StringNotEquals(GetControlTag(HeaderLabel).ToString(), GetCategoryColorValue(currentCategory)))
                {
                    changed = true;
                }
                // Joins the names of every AvailableTree node with the resource separator, so
                // nodes "a" and "b" give "a" + separator + "b". An empty tree leaves it as "".
                string users = "";
                if (GetTreeViewNodes(AvailableTree) != null)
                {
                    IEnumerator tmpNode = (IEnumerator)GetTreeNodeEnumerator(GetTreeViewNodes(AvailableTree));
                    try
                    {
                        while (MoveEnumeratorNext(tmpNode))
                        {
                            TreeNode tnode = (TreeNode)GetEnumeratorCurrent(tmpNode);
                            if (!IsNullOrEmptyString(users))
                            {
                                users = (string)ConcatThreeStrings(users, GetStringResource(40778), GetTreeNodeName(tnode));
                            }
                            else
                            {
                                users = (string)GetTreeNodeName(tnode);
                            }
                        }
                    }
                    finally
                    {
                        // Mirrors a foreach: the enumerator is disposed even if reading a node
                        // throws.
                        IDisposable disposable = tmpNode as IDisposable;
                        if (disposable != null)
                        {
                            DisposeObject(disposable);
                        }
                    }
                }
                // Skipped when the stored value is null, so a null list never counts as a change
                // on its own.
                if (GetProhibitUser(currentCategory) != null && !AreStringsEqual(TrimString(GetProhibitUser(currentCategory)), users))
                {
                    changed = true;
                }
                // Validation runs only for real edits. A failure aborts the whole save before any
                // node is written and before the wait cursor is turned on.
                if (changed && !ValidateCategory())
                {
                    return;
                }
            }
            // The wait cursor stays on until the final line, covering every save call below.
            SetControlUseWaitCursor(this, true);
            int index = 0;
            while (index < GetTreeNodeCount(GetTreeViewNodes(CategoryTree)))
            {
                TreeNode node = (TreeNode)GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), index);
                if (!(GetTreeNodeTag(node) is CategoryInFo))
                {
                    index++;
                    continue;
                }
                // Reassigns the shared field, so after the loop currentCategory refers to the last
                // category-tagged node and no longer to the one that was being edited.
                currentCategory = GetTreeNodeTag(node) as CategoryInFo;
                // Image indexes 3, 4 and 6 save as Create or Update, 5 as Delete, and 7 only
                // records failure. Any other index leaves the node untouched.
                switch (GetNodeImageIndex(node))
                {
                    case 3:
                        result = CategoryInFoManageModel.Save(currentCategory, DataOperationType.Create);
                        // A save counts as successful only when the lower-cased result equals
                        // resource 9148 exactly.
                        if (!AreStringsEqual(ToLowerString(result), GetStringResource(9148)))
                        {
                            success = false;
                        }
                        else
                        {
                            // A saved node gets image 1 if the category is active and 0 if not, so
                            // it is not saved again on the next pass.
                            SetTreeNodeImageIndex(node, GetCategoryStatus(currentCategory) ? 1 : 0);
                        }
                        break;
                    case 4:
                        result = CategoryInFoManageModel.Save(currentCategory, DataOperationType.Update);
                        if (!AreStringsEqual(ToLowerString(result), GetStringResource(9148)))
                        {
                            success = false;
                        }
                        else
                        {
                            SetTreeNodeImageIndex(node, GetCategoryStatus(currentCategory) ? 1 : 0);
                        }
                        break;
                    case 5:
                        result = CategoryInFoManageModel.Save(currentCategory, DataOperationType.Delete);
                        if (!AreStringsEqual(ToLowerString(result), GetStringResource(9148)))
                        {
                            success = false;
                        }
                        else
                        {
                            // Skipping index++ is needed here. Removing node 2 of 5 shifts the old
                            // node 3 into index 2, which the next pass then reads.
                            RemoveTreeNode(GetTreeViewNodes(CategoryTree), node);
                            continue;
                        }
                        break;
                    case 6:
                        // Stamps the creator id and name before the Create save, unlike case 3,
                        // which saves the object as it stands.
                        SetCategoryCreateUserId(currentCategory, um4euVQceopt3ksVomuP());
                        SetCreateUserName(currentCategory, GetCurrentUserName());
                        result = CategoryInFoManageModel.Save(currentCategory, DataOperationType.Create);
                        if (!AreStringsEqual(ToLowerString(result), GetStringResource(9148)))
                        {
                            success = false;
                        }
                        else
                        {
                            SetTreeNodeImageIndex(node, GetCategoryStatus(currentCategory) ? 1 : 0);
                        }
                        break;
                    case 7:
                        success = false;
                        break;
                }
                index++;
            }
            // A single failure shows the message and keeps HasChanges set, even though the nodes
            // that did save have already been updated.
            if (!success)
            {
                ShowMessageBox(GetStringResource(532096), GetStringResource(8962), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                this.HasChanges = false;
                dNaF1PaNkdj();
            }
            SetControlUseWaitCursor(this, false);
        }
        #endregion

        #region //生成显示文本
        private void BuildDisplayText()
        {
            // sa3 is always appended last. The remark branch only extends sa1 in front of it.
            string sa1 = (string)GetStringResource(532148);
            string sa2 = (string)GetStringResource(193876);
            string sa3 = (string)GetStringResource(532202);
            // True when the remark box is blank or only whitespace, in which case ResultText is
            // just sa1 followed by sa3.
            bool typeson = IsNullOrEmptyString(TrimString(GetControlText(RemarkTextBox)));
            if (!typeson)
            {
                sa1 = (string)ConcatTwoStrings(sa1, GetStringResource(54676));
                // The trimmed remark text goes into two fragments, each between its own resource
                // strings. The second fragment reuses sa2 after it has been replaced by resource
                // 187182.
                string[] cates = new string[]
                {
                    sa1,
                    sa2,
                    (string)GetStringResource(532258),
                    (string)TrimString(GetControlText(RemarkTextBox)),
                    (string)GetStringResource(11612)
                };
                sa1 = (string)ConcatenateStrings(cates);
                sa2 = (string)GetStringResource(187182);
                cates = new string[]
                {
                    sa1,
                    sa2,
                    (string)GetStringResource(195998),
                    (string)TrimString(GetControlText(RemarkTextBox)),
                    (string)GetStringResource(11612)
                };
                sa1 = (string)ConcatenateStrings(cates);
                sa1 = (string)ConcatTwoStrings(sa1, GetStringResource(11560));
            }
            sa1 = (string)ConcatTwoStrings(sa1, sa3);
            this.ResultText = sa1;
        }
        #endregion
        #region //确认保存
        /// <summary>
        /// Asks only when HasChanges is set. Choosing No skips the save and leaves the edits
        /// unsaved. The return value is true whichever button is chosen.
        /// </summary>
        private bool ConfirmSaveChanges()
        {
            bool ret = true;
            if (this.HasChanges)
            {
                DialogResult drImportConfigFile = ShowMessageBox(
                    GetStringResource(532290),
                    GetStringResource(8962),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (drImportConfigFile == DialogResult.Yes)
                {
                    SaveCategory();
                }
            }
            return ret;
        }
        #endregion

        #region //类别上移
        private void MoveNodeUp()
        {
            // Index 0 has no node above it, so nothing moves.
            if (this.SelectedIndex - 1 < 0) return;
            TreeNode node = (TreeNode)GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), this.SelectedIndex);
            TreeNode node2 = (TreeNode)GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), this.SelectedIndex - 1);
            CategoryInFo model = GetTreeNodeTag(node) as CategoryInFo;
            CategoryInFo model2 = GetTreeNodeTag(node2) as CategoryInFo;
            // Order is carried by create time: the two categories exchange create times, then the
            // nodes exchange tags, so each node's text position stays fixed while its model moves.
            var sequenceTemp = GetCreateTime(model);
            SetCreateTime(model, GetCreateTime(model2));
            SetCreateTime(model2, sequenceTemp);
            SetTreeNodeTag(node, model2);
            SetTreeNodeTag(node2, model);
            // Selecting each node in turn and validating it runs ValidateCategory against both
            // swapped models. Selecting node2 last leaves the moved category selected.
            SelectCategoryNode(node);
            ValidateCategory();
            SelectCategoryNode(node2);
            ValidateCategory();
        }
        #endregion
        #region //类别下移
        private void MoveNodeDown()
        {
            // The last node cannot move down, so reaching the count returns early.
            bool tmp = (this.SelectedIndex + 1 >= GetTreeNodeCount(GetTreeViewNodes(CategoryTree)));
            if (tmp) return;
            TreeNode node = (TreeNode)GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), this.SelectedIndex);
            TreeNode node2 = (TreeNode)GetTreeNodeByIndex(GetTreeViewNodes(CategoryTree), this.SelectedIndex + 1);
            CategoryInFo model = GetTreeNodeTag(node) as CategoryInFo;
            CategoryInFo model2 = GetTreeNodeTag(node2) as CategoryInFo;
            var sequenceTemp = GetCreateTime(model);
            SetCreateTime(model, GetCreateTime(model2));
            SetCreateTime(model2, sequenceTemp);
            SetTreeNodeTag(node, model2);
            SetTreeNodeTag(node2, model);
            SelectCategoryNode(node);
            ValidateCategory();
            SelectCategoryNode(node2);
            ValidateCategory();
        }
        #endregion

        #region //事件
        /// <summary>
        /// The save prompt runs first. Cancel is then forced to false, so the form closes whatever
        /// the user answered.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            ConfirmSaveChanges();
            SetEventCancel(e, false);
        }

        /// <summary>
        /// Load does only the one call below. Reading the category tree, the current category and
        /// the other editor state elsewhere in this file relies on that setup.
        /// </summary>
        private void HandleFormLoad(object sender, EventArgs e)
        {
            F9ZF1qbGNIn();
        }
        #endregion
    }
}
