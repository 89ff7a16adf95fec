/*
 * Imports categories from backup files into the category tree, and exports the tree's categories
 * to a backup file. LoadCategoryTree merges every category backup into one list. It then adds each
 * category whose ID is not already on a root node, and records it in the shared categories list.
 * SaveCategories rebuilds that list from the tree's root nodes, serializes it to JSON and passes
 * it to FileManage.Export. Both methods only look at top-level nodes whose Tag is a CategoryInFo.
 */
using CRM.Common;
using CRM.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class CategoryManage : CRMFormBase
    {
        /// <summary>
        /// 从备份文件导入分类
        /// </summary>
        private void LoadCategoryTree()
        {
            List<CategoryInFo> allCategory;
            List<BakFileParam> backFileMsgs;

            backFileMsgs = FileManage.Import(DataTableType.CategoryInFo);
            allCategory = new List<CategoryInFo>();

            if (backFileMsgs != null)
            {
                foreach (BakFileParam bakFile in backFileMsgs)
                {
                    // Entries of another data type, or with no JSON, are skipped, so one import
                    // may read several files.
                    if (bakFile.DataType != DataTableType.CategoryInFo || String.IsNullOrEmpty(bakFile.ListJson)) continue;

                    List<CategoryInFo> _allCategory = new List<CategoryInFo>();
                    JsonConvert.PopulateObject(bakFile.ListJson, _allCategory);

                    foreach (CategoryInFo _category in _allCategory)
                    {
                        // A category already collected from an earlier backup is dropped when
                        // CategoryInFo's equality judges it the same.
                        if (!allCategory.Contains(_category))
                        {
                            allCategory.Add(_category);
                        }
                    }
                }
            }

            // When nothing was imported, the remark box, the tree and HasChanges are left
            // untouched.
            if (allCategory.Count <= 0) return;

            if (!String.IsNullOrEmpty(this.RemarkTextBox.Text.Trim()))
            {
                this.RemarkTextBox.Text = string.Empty;
                ResetCategoryDetail();
            }

            this.HasChanges = true;

            foreach (CategoryInFo category in allCategory)
            {
                bool isNew = true;
                bool isNameUnique = true;

                // Only root nodes are compared. The first node matching by trimmed ID or trimmed
                // name ends the scan.
                foreach (TreeNode node in this.CategoryTree.Nodes)
                {
                    if (node.Tag == null || !(node.Tag is CategoryInFo)) continue;

                    CategoryInFo existing = node.Tag as CategoryInFo;

                    //只要存在相同id的分类
                    if (existing.ID.Trim() == category.ID.Trim())
                    {
                        isNew = false;
                        break;
                    }

                    //存在相同名称的分类
                    if (existing.Name.Trim() == category.Name.Trim())
                    {
                        isNameUnique = false;
                        break;
                    }
                }

                //该分类和已有的任一分类不重复
                if (isNew)
                {
                    TreeNode rootNode = new TreeNode();
                    rootNode.Tag = category;
                    rootNode.Text = category.Name;
                    rootNode.ToolTipText = category.Comment;

                    // Image 6 marks a name not yet in the tree, and image 7 marks a new ID whose
                    // name matches an existing root node.
                    if (isNameUnique)
                    {
                        rootNode.ImageIndex = 6;
                    }
                    else
                    {
                        rootNode.ImageIndex = 7;
                    }

                    // FromHtml reads HTML color notation such as "#336699"; the text color is then
                    // set to white.
                    if (!String.IsNullOrEmpty(category.ColorValue))
                    {
                        rootNode.BackColor = ColorTranslator.FromHtml(category.ColorValue);
                        rootNode.ForeColor = Color.White;
                    }

                    this.CategoryTree.Nodes.Add(rootNode);
                    // Adding to categories here keeps the list in step with the nodes added to the
                    // tree.
                    this.categories.Add(category);
                }
            }
        }

        /// <summary>
        /// 导出所有分类到备份文件
        /// </summary>
        private void SaveCategories()
        {
            this.UseWaitCursor = true;

            // The list is rebuilt from the tree, so it reflects imports and any other changes made
            // to the nodes.
            this.categories = new List<CategoryInFo>();
            foreach (TreeNode node in this.CategoryTree.Nodes)
            {
                if (node.Tag == null || !(node.Tag is CategoryInFo)) continue;

                this.categories.Add(node.Tag as CategoryInFo);
            }

            if (this.categories.Count <= 0)
            {
                MessageBox.Show("没有可导出的分类", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                BakFileParam bakFile = new BakFileParam
                {
                    DataType = DataTableType.CategoryInFo,
                    ListJson = this.categories.ToJson(),
                    FileName = DateTime.Now.ToString("yyyy年M月d日H时m分s秒") + "所有分类.db"
                };

                string result = FileManage.Export(bakFile);
                if (!String.IsNullOrEmpty(result))
                {
                    MessageBox.Show("导出成功：" + result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Any non-empty result is shown, but the save button is only disabled when
                    // Export returns exactly this text.
                    if (result == "导出成功")
                    {
                        this.saveButton.Enabled = false;
                    }
                }
            }

            this.UseWaitCursor = false;
        }
    }
}
