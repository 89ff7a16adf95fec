/*
 * Merges task-type records read from imported backup entries into the task tree, and exports the
 * tree's records back as a backup entry. LoadTaskTypes gathers records from every matching
 * imported entry, adds those whose id is not yet in the tree, and marks the form modified.
 * SaveTaskTypes rebuilds taskTypeList from the tree's root nodes and passes it to
 * FileManage.Export. Both methods treat the Tag objects of the root nodes as the records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Common;
using CRM.Models;

namespace CRM.Manage
{
    public partial class TaskDoTypeManage : CRMFormBase
    {
        private void LoadTaskTypes()
        {
            // Entries of another type or with an empty DataPath are skipped, so a null import
            // result just leaves the merged list empty.
            List<BakFileParam> DataTableDataList = FileManage.Import(DataTableType.TaskDoTypeInFo);
            List<TaskDoTypeInFo> extenAreaList = new List<TaskDoTypeInFo>();
            if (DataTableDataList != null)
            {
                foreach (BakFileParam extenData in DataTableDataList)
                {
                    if (extenData.Type == DataTableType.TaskDoTypeInFo && !string.IsNullOrEmpty(extenData.DataPath))
                    {
                        List<TaskDoTypeInFo> extenAreaList2 = new List<TaskDoTypeInFo>();
                        DTExten.DownData(extenAreaList2, extenData.DataPath);
                        if (extenAreaList2 != null)
                        {
                            foreach (TaskDoTypeInFo p2 in extenAreaList2)
                            {
                                // Contains uses TaskDoTypeInFo's Equals, so what counts as a
                                // repeat across several imported entries depends on that type.
                                if (!extenAreaList.Contains(p2))
                                {
                                    extenAreaList.Add(p2);
                                }
                            }
                        }
                    }
                }
            }
            // When nothing was imported, the name box, the input fields and IsModified are left
            // untouched.
            if (extenAreaList.Count <= 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(this.NameTextBox.Text.Trim()))
            {
                this.NameTextBox.Text = string.Empty;
                this.ResetInput();
            }
            this.IsModified = true;
            foreach (TaskDoTypeInFo area in extenAreaList)
            {
                // isExist turns false when a root node already has the same trimmed DTypeId, and
                // that record is then skipped. isAdd turns false when a node has the same trimmed
                // name instead. The scan stops at the first node that matches either way.
                bool isExist = true;
                bool isAdd = true;
                foreach (TreeNode item in this.taskTree.Nodes)
                {
                    if (item.Tag != null && item.Tag is TaskDoTypeInFo)
                    {
                        TaskDoTypeInFo old = item.Tag as TaskDoTypeInFo;
                        if (string.Equals(old.DTypeId.Trim(), area.DTypeId.Trim()))
                        {
                            isExist = false;
                            break;
                        }
                        if (string.Equals(old.DTypeName.Trim(), area.DTypeName.Trim()))
                        {
                            isAdd = false;
                            break;
                        }
                    }
                }
                if (isExist)
                {
                    TreeNode t = new TreeNode();
                    t.Tag = area;
                    t.Text = area.DTypeName;
                    t.ToolTipText = area.Comment;
                    // Image 6 marks a new record, and image 7 marks a new id whose name already
                    // appears in the tree.
                    if (isAdd)
                    {
                        t.ImageIndex = 6;
                    }
                    else
                    {
                        t.ImageIndex = 7;
                    }
                    this.taskTree.Nodes.Add(t);
                    // The record is also added to taskTypeList, so the list stays in step with the
                    // tree until SaveTaskTypes rebuilds it.
                    this.taskTypeList.Add(area);
                }
            }
        }

        private void SaveTaskTypes()
        {
            this.UseWaitCursor = true;
            // Only root nodes are read, so the saved list holds just the records shown at the top
            // level.
            this.taskTypeList = new List<TaskDoTypeInFo>();
            foreach (TreeNode m in this.taskTree.Nodes)
            {
                if (m.Tag != null && m.Tag is TaskDoTypeInFo)
                {
                    this.taskTypeList.Add(m.Tag as TaskDoTypeInFo);
                }
            }
            if (this.taskTypeList.Count <= 0)
            {
                MessageBox.Show("没有数据, 请导入", "高危类型字典表", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The wait cursor has to be reset on this early exit too.
                this.UseWaitCursor = false;
                return;
            }
            BakFileParam dataTable = new BakFileParam();
            dataTable.Type = DataTableType.TaskDoTypeInFo;
            dataTable.DataPath = DTExten.UpData(this.taskTypeList);
            // "hhmmss" uses a 12-hour clock, so 3:05:09 PM gives "030509HWOrkTaskType".
            dataTable.DataName = DateTime.Now.ToString("hhmmss") + "HWOrkTaskType";
            string msg = FileManage.Export(dataTable);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show("初始化高危类型字典表数据出错，" + msg, "高危类型字典表", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Any non-empty message is shown. Only the exact success text disables
                // saveButton2, so the button stays enabled after an error.
                if (string.Equals(msg, "输出数据成功"))
                {
                    this.saveButton2.Enabled = false;
                }
            }
            this.UseWaitCursor = false;
        }
    }
}
