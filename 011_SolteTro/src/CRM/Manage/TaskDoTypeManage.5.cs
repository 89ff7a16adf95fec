/*
 * Lists task handling type records in a tree view and lets the user edit, add and delete them.
 * Initializer wires the toolbar, tree selection and Enter key, then LoadData fills the tree from
 * TaskDoTypeManageDAL.Get, with each node holding its record in Tag. Selecting a node copies that
 * record into the editor controls. btn_Modify_Click saves the editor into the selected node's
 * record, or into a new record when no node is selected, which is why ShowAdd clears the
 * selection. Cancel deletes after a reference check, and BTNDoCoding rewrites and exports every
 * record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Com.Control; 
using CRM.Models;
using CRM.Common;
using CRM.Manage.DataManage;

namespace CRM.Manage
{
    /// <summary>
    /// 任务处理类型管理
    /// </summary>
    public partial class TaskDoTypeManage : CRMFormBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        private void Initializer()
        {
            this.toolStrip.Font = Global.GetCrmFont();
            this.tv_TaskDoType.ImageList = ResourceImage.frmDevGridImageList;
            this.btn_ShowAdd.ToolTipText = Global.SetToolTip("新增");
            // All toolbar items route through one ItemClicked handler, which dispatches on the
            // clicked item's Name.
            this.toolStrip.ItemClicked += toolStrip_ItemClicked;
            this.tv_TaskDoType.AfterSelect += tv_TaskDoType_AfterSelect;
            // Pressing Enter in the name box saves only while the Modify button is enabled.
            this.tbx_Name.KeyDown += TbxName_KeyDown;

            // Closing is cancelled only when _IsModify is true and the user answers No; otherwise
            // the form closes without saving.
            this.FormClosing += (s, o) => { if (_IsModify) if (MessageBox.Show("发生修改，是否退出", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) o.Cancel = true; };
            LoadData();
        }

        private void TbxName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.btn_Modify.Enabled)
                    this.btn_Modify_Click(null, null);
            }
        }




        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // AfterSelect is detached while the nodes are cleared and rebuilt, so the editor is
            // not refilled for intermediate selections.
            this.tv_TaskDoType.AfterSelect -= new TreeViewEventHandler(this.tv_TaskDoType_AfterSelect);
            this.tv_TaskDoType.Nodes.Clear();

            using (TaskConfigRepository repository = DataEntitysManage.CacheCRMBaseDbContext)
            {
                List<TaskDoTypeInFo> TaskDoTypeList = TaskDoTypeManageDAL.Get();
                TreeNode node;
                foreach (TaskDoTypeInFo model in TaskDoTypeList)
                {
                    node = new TreeNode();
                    node.Tag = model;
                    node.Text = model.Name;
                    node.ToolTipText = model.Comment;
                    // Status true shows image 1 and false shows image 0; both save paths use the
                    // same mapping.
                    if (model.Status)
                        node.ImageIndex = 1;
                    else
                        node.ImageIndex = 0;
                    this.tv_TaskDoType.Nodes.Add(node);
                }
            }
            this.tv_TaskDoType.ExpandAll();
            // The handler is re-attached before the first node is selected, so that selection
            // fills the editor. An empty list leaves no selection and leaves the editor unchanged.
            this.tv_TaskDoType.AfterSelect += tv_TaskDoType_AfterSelect;
            if (this.tv_TaskDoType.Nodes.Count > 0)
                tv_TaskDoType.SelectedNode = this.tv_TaskDoType.Nodes[0];
        }
        /// <summary>
        /// 选择节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tv_TaskDoType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // A node whose Tag is not a TaskDoTypeInFo clears the editor instead.
                TaskDoTypeInFo model = e.Node.Tag as TaskDoTypeInFo;
                if (null != model)
                {
                    this.tbx_Name.Text = model.Name;
                    this.tbx_Comment.Text = model.Comment;
                    this.cbx_IsVoucher.Checked = model.IsVoucher;
                    if (model.IsVoucher)
                    {
                        // The enum's numeric value is used directly as the combo index, so the
                        // combo items must follow the enum's numeric order.
                        this.cbx_VoucherType.SelectedIndex = (int)model.VoucherType;
                    }
                    else
                    {
                        this.cbx_VoucherType.SelectedIndex = -1;
                    }

                    this.tbx_CreateUserName.Text = model.CreateUserName;
                    this.dtp_CreateTime.Value = model.CreateTime;

                }
                else
                {
                    this.tbx_Name.Clear();
                    this.tbx_Comment.Clear();
                    this.cbx_IsVoucher.Checked = false;
                    this.cbx_VoucherType.SelectedIndex = -1;
                    this.tbx_CreateUserName.Clear();
                    this.dtp_CreateTime.Value = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        void ShowAdd()
        {
            this.tbx_Name.Clear();
            this.tbx_Comment.Clear();
            this.cbx_IsVoucher.Checked = false;
            this.cbx_VoucherType.SelectedIndex = -1;
            this.tbx_CreateUserName.Text = Global.UserName;
            this.dtp_CreateTime.Value = DateTime.Now;
            // Clearing the selection sends the next save into the create branch of
            // btn_Modify_Click.
            this.tv_TaskDoType.SelectedNode = null;
            this.tbx_Name.Focus();
        }



        /// <summary>
        /// 操作栏点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            // Names that match no case are ignored.
            switch (e.ClickedItem.Name)
            {
                case "btn_ShowAdd":
                    ShowAdd();
                    break;
                case "btn_Modify":
                    btn_Modify_Click(null, null);
                    break;
                case "btn_Refresh":
                    LoadData();
                    break;
                case "btn_Close":
                    this.Close();
                    break;
            }
        }


        private bool _IsModify = false;


        /// <summary>
        /// 修改
        /// </summary>
        void btn_Modify_Click(object sender, EventArgs e)
        {
            // Empty and whitespace-only names are rejected before either the update or the create
            // branch runs.
            if (string.IsNullOrEmpty(this.tbx_Name.Text.Trim()))
            {
                MessageBox.Show("单据类型不能为空");
                this.tbx_Name.Focus();
                return;
            }
            if (this.tv_TaskDoType.SelectedNode != null)
            {
                // The record stored in the node's Tag is changed in place, so the tree keeps the
                // edited object.
                TaskDoTypeInFo model = this.tv_TaskDoType.SelectedNode.Tag as TaskDoTypeInFo;
                model.Name = this.tbx_Name.Text.Trim();
                model.Comment = this.tbx_Comment.Text.Trim();
                model.IsVoucher = this.cbx_IsVoucher.Checked;
                if (model.IsVoucher)
                {
                    // The selected index is parsed as the enum's number; for example, index 2
                    // parses "2" and gives VoucherType value 2. When IsVoucher is false, the
                    // previous VoucherType is kept.
                    model.VoucherType = (VoucherType)Enum.Parse(typeof(VoucherType), cbx_VoucherType.SelectedIndex.ToString(), true);
                }
                // Index 0 and -1 (nothing selected) give true, and any higher index gives false.
                model.Status = this.cbx_Staus.SelectedIndex <= 0;
                // The creator and time fields are overwritten on every save, so they record the
                // last editor.
                model.CreateUserID = Global.UserID;
                model.CreateUserName = Global.UserName;
                model.CreateTime = DateTime.Now;

                using (TaskConfigRepository repository = CreateCRMBaseDbContext)
                {
                    // A record without an ID gets a new GUID before Update writes it.
                    if (string.IsNullOrEmpty(model.ID))
                    {
                        model.ID = Guid.NewGuid().ToString();
                    }

                    TaskDoTypeManageDAL.Update(model, repository);

                }
                // The handler is detached so that changing the node's text and image does not
                // reload the editor.
                this.tv_TaskDoType.AfterSelect -= tv_TaskDoType_AfterSelect;
                this.tv_TaskDoType.SelectedNode.Text = model.Name;
                this.tv_TaskDoType.SelectedNode.ToolTipText = model.Comment;
                if (model.Status)
                    this.tv_TaskDoType.SelectedNode.ImageIndex = 1;
                else
                    this.tv_TaskDoType.SelectedNode.ImageIndex = 0;
                this.tv_TaskDoType.AfterSelect += tv_TaskDoType_AfterSelect;
            }
            else
            {
                // Create branch, taken when no node is selected, for example after ShowAdd or a
                // delete.
                TaskDoTypeInFo model = new TaskDoTypeInFo();
                model.Name = this.tbx_Name.Text.Trim();
                model.Comment = this.tbx_Comment.Text.Trim();
                model.IsVoucher = this.cbx_IsVoucher.Checked;
                if (model.IsVoucher)
                {
                    model.VoucherType = (VoucherType)Enum.Parse(typeof(VoucherType), cbx_VoucherType.SelectedIndex.ToString(), true);
                }
                model.Status = this.cbx_Staus.SelectedIndex <= 0;

                // The case-insensitive duplicate check runs against every root node, so "Visit" is
                // rejected when "visit" exists. The update branch above does no such check.
                foreach (TreeNode node in this.tv_TaskDoType.Nodes)
                {
                    if (model.Name.Equals((node.Tag as TaskDoTypeInFo).Name, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("单据类型已经存在");
                        this.tbx_Name.Focus();
                        return;
                    }
                }
                model.ID = Guid.NewGuid().ToString();
                model.CreateUserID = Global.UserID;
                model.CreateUserName = Global.UserName;
                model.CreateTime = DateTime.Now;

                TreeNode newNode = new TreeNode();
                newNode.Tag = model;
                newNode.Text = model.Name;
                newNode.ToolTipText = model.Comment;
                if (Convert.ToBoolean(model.Status))
                    newNode.ImageIndex = 1;
                else
                    newNode.ImageIndex = 0;

                // The record is persisted before its node is added. Selecting the new node then
                // fires AfterSelect, which reloads the editor from the stored model.
                TaskDoTypeManageDAL.Create(model);

                this.tv_TaskDoType.Nodes.Add(newNode);
                tv_TaskDoType.SelectedNode = newNode;
            }

            // The flag is reset after either branch succeeds. Both validation failures return
            // before this line.
            _IsModify = false;
            this.tbx_Name.Focus();
        }

        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_UnApprove_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 删除
        /// </summary>
        void Cancel()
        {
            // With nothing selected, nothing happens.
            if (this.tv_TaskDoType.SelectedNode != null)
            {
                if (MessageBox.Show("确定要删除选择的记录吗", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TaskDoTypeInFo model = this.tv_TaskDoType.SelectedNode.Tag as TaskDoTypeInFo;


                    using (TaskConfigRepository repository = DataEntitysManage.CacheCRMBaseDbContext)
                    {
                        // Related rows are counted by type name, with single quotes doubled inside
                        // the literal; for example, O'Neil becomes 'O''Neil'. Any count above zero
                        // blocks the deletion.
                        if (repository.GetCount("TaskDoTypeName='" + (model.Name ?? string.Empty).Replace("'", "''") + "'") > 0)
                        {
                            MessageBox.Show("单据类型有关联数据，不能删除");
                            return;
                        }
                    }

                    using (TaskConfigRepository repository = CreateCRMBaseDbContext)
                    {
                        // The ID is passed already wrapped in single quotes; for example, abc
                        // becomes 'abc'.
                        TaskDoTypeManageDAL.Delete("'" + model.ID + "'", repository);
                    }
                    this.tv_TaskDoType.Nodes.Remove(this.tv_TaskDoType.SelectedNode);
                    // After the node is removed, ShowAdd clears the editor and the selection, so
                    // the next save creates a record.
                    this.ShowAdd();
                }
            }
        }


        /// <summary>
        /// 重新编码并导出
        /// </summary>
        void BTNDoCoding(object sender, EventArgs e)
        {
            // All records are reloaded and passed through ToDecode with the label, then each one
            // is written back through Create.
            List<TaskDoTypeInFo> list = TaskDoTypeManageDAL.Get();
            WeiXin.Common.EntityCodingExtend.ToDecode(list, "编码：单据类型");

            foreach (TaskDoTypeInFo info in list)
            {
                TaskDoTypeManageDAL.Create(info);
            }

            // The backup uses the same label as its file name and the ToEncode result as its
            // value.
            BakFileParam backup = new BakFileParam() { FileName = "单据类型", Value = WeiXin.Common.EntityCodingExtend.ToEncode(list), DataType = DataTableType.经营单位 };

            FileManage.Export(backup);
            // DoingSuccess on the base form is called with null arguments only after the export
            // call returns.
            base.DoingSuccess(null, null);
        }




    }
}
