/*
 * Runs the course-source maintenance form: it lists the cached course sources as flat tree nodes,
 * shows the selected one in the name, comment and enabled fields, and handles add, delete, cancel,
 * export and close from one toolbar handler. Data comes from and goes back to `cacheData`;
 * `LoadTreeView` rebuilds the tree from it after every change. `SelectedTreeNode` is shared state:
 * loading the tree sets it to the node whose ID was selected before, the Add state sets it to
 * null, and browsing is promoted to Edit while it is set. `DoRepeat` only checks for duplicates
 * while it is null.
 */
using CRM.Controls;
using CRM.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Common;

namespace CRM.Manage
{
    /// <summary>
    /// 课程来源
    /// </summary>
    [CRMForm("课程来源", "课程来源")]
    public partial class SourceManage : CRMFormBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initializer()
        {
            dataContext = DataEntitysManage.CacheCRMBaseDbContext;
            
            // The edit context is assigned before the tree is loaded, so it is in place by the
            // time the first node is selected.
            LoadTreeView();
        }

        #region 初始化课程来源目录

        //界面上已选中的目录
        TreeNode SelectedTreeNode;

        //是否重新加载
        bool ReloadTreeview = false;
        /// <summary>
        /// 加载课程来源
        /// </summary>
        private void LoadTreeView()
        {
            // The tree is rebuilt from the cache's current list rather than updated in place, so
            // each add or delete shows up only after this runs again.
            using (new WaitCursor(this))
            {
                List<SourceInFo> list = cacheData.Get();
                string oldid = string.Empty;
                // The ID is captured before `Nodes.Clear`, because the old node objects are
                // discarded and the selection has to be matched again by ID.
                if (tvMenu.SelectedNode != null && tvMenu.SelectedNode.Tag != null)
                    oldid = (tvMenu.SelectedNode.Tag as CRM.Models.SourceInFo).ID;

                // `AfterSelect` is detached so that clearing the tree and setting the selection
                // below do not fill the fields.
                tvMenu.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvMenu_AfterSelect);
                tvMenu.Nodes.Clear();

                foreach (SourceInFo entity in list)
                {
                    TreeNode treeNode = new TreeNode(entity.Title);
                    treeNode.Tag = entity;
                    // The tooltip combines the comment, the enabled flag, the creator's name, the
                    // creator's ID and the creation time. `DoRepeat` relies on it being non-null.
                    treeNode.ToolTipText = string.Concat(entity.Comment, ",是否启用:", entity.Status, ",创建人:", entity.CreateUserName, "(", entity.CreateUserID, ",", entity.CreateTime, ")");
                    // Image 0 marks an enabled source and image 1 a disabled one.
                    treeNode.ImageIndex = entity.Status ? 0 : 1;

                    tvMenu.Nodes.Add(treeNode);
                    if (!string.IsNullOrWhiteSpace(oldid) && entity.ID == oldid)
                        SelectedTreeNode = treeNode;
                }
                if (this.tvMenu.Nodes.Count > 0)
                {
                    tvMenu.ExpandAll();

                    // If no ID matched, the first node is selected. When the tree is empty,
                    // nothing is selected.
                    if (SelectedTreeNode != null)
                        tvMenu.SelectedNode = SelectedTreeNode;
                    else
                        tvMenu.SelectedNode = tvMenu.Nodes[0];
                }
                tvMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMenu_AfterSelect);
            }
        }

        private ICacheDataManageBase<CRM.Models.SourceInFo> cacheData = DataEntitysManage.CacheSourceInfo;

        /// <summary>
        /// 选中目录
        /// </summary>
        private void tvMenu_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (tvMenu.SelectedNode == null) return;

            // Copies the entity held in the node's `Tag` into the edit controls. This is the only
            // place where the fields follow the tree selection.
            CRM.Models.SourceInFo entity = tvMenu.SelectedNode.Tag as CRM.Models.SourceInFo;

            txtCName.Text = entity.Title;
            txtCComment.Text = entity.Comment;

            chkIsEnable.Checked = entity.Status;
        }

        #endregion 

        #region 工具栏
        /// <summary>
        /// 刷新
        /// </summary>
        private void ReloadData()
        {
            this.tvMenu.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvMenu_AfterSelect);
            LoadTreeView();
            this.tvMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMenu_AfterSelect);
            // Passing the selected node as the sender resolves to Browser, which becomes Edit
            // while `SelectedTreeNode` is set.
            menuStripTreeView_Click(tvMenu.SelectedNode, null);
        }
        /// <summary>
        /// 增删除
        /// </summary>
        private void menuStripTreeView_Click(object sender, EventArgs e)
        {
            // Maps the sender to a state. Add and Edit buttons give their own state, and any other
            // sender gives Browser. For example, the Delete button gives Browser, then Edit if a
            // node is remembered.
            CRM.Models.DataStatus statue = CRM.Models.DataStatus.Browser;
            if (object.Equals(sender, this.toolStripAdd))
                statue = CRM.Models.DataStatus.Add;
            else if (object.Equals(sender, this.toolStripEdit))
                statue = CRM.Models.DataStatus.Edit;

            else if (object.Equals(sender, tvMenu.SelectedNode))
            {
                statue = Models.DataStatus.Browser;
                this.tvMenu.Select();
            }
            else
            {
                statue = CRM.Models.DataStatus.Browser;
            }
            // With a remembered node, the form stays editable instead of falling back to read-only
            // browsing.
            if(statue == CRM.Models.DataStatus.Browser &&  this.SelectedTreeNode!=null)
            {
                statue = CRM.Models.DataStatus.Edit;
            }
            SetEdit(statue);
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        protected override void SetEdit(CRM.Models.DataStatus statue)
        {
            base.SetEdit(statue);
            
            //设置编辑状态
            this.txtCName.Enabled = this.txtCComment.Enabled = this.chkIsEnable.Enabled
                = statue == DataStatus.Edit
                || statue == DataStatus.Add;

            //导航节点
            this.tvMenu.Select();              

            // This switches on `dataStates` rather than the `statue` argument, so it acts on
            // whatever state `base.SetEdit` left.
            switch (dataStates)
            {
                case CRM.Models.DataStatus.Add:
                    // Clearing `SelectedTreeNode` here enables the duplicate checks in `DoRepeat`
                    // for the next addition.
                    this.SelectedTreeNode= null;
                    ClearEdit(panel1);
                    break;
                case CRM.Models.DataStatus.Edit:
                case CRM.Models.DataStatus.Browser:
                    this.txtCName.Focus(); 
                    break;
            }
        }
        #endregion

        #region 课程来源编辑

        /// <summary>
        /// 删除
        /// </summary>
        private bool DeleteData()
        {
            bool issuccess = false;
            // The result is true whenever a node is selected, even if its entity is null or has no
            // ID and nothing is removed.
            if (tvMenu.SelectedNode != null)
            {
                issuccess = true;
                CRM.Models.SourceInFo entity = tvMenu.SelectedNode.Tag as CRM.Models.SourceInFo;
                if (entity!=null && !string.IsNullOrWhiteSpace(entity.ID))
                {
                    // The ID is embedded in the filter with single quotes doubled. Any client row
                    // whose `SourceID` equals this ID blocks the delete.
                    if (DataEntitysManage.CacheClientInfo.GetCount("SourceID =  '" + entity.ID.Replace("'", "''") + "'") > 0)
                    {
                        MessageBox.Show("此课程来源存在附属客户信息不允许删除");
                        return false;
                    }
                    cacheData.Remove(entity);
                }
            }

            return issuccess;
        }
        /// <summary>
        /// 数据文件导出
        /// </summary>
        private void Export()
        {
            CRM.Common.BakFileParam param = new Common.BakFileParam();
            param.DataType = Models.DataTableType.SourceInFo;
            // Every cached entity is converted with `GetEntity`, and the whole list is encoded
            // into one value.
            param.Value = EntityCodingExtend.ToEncode(cacheData.Get().ConvertAll(item => item.GetEntity()));
            // The file name is the startup folder plus a fixed prefix and a timestamp in the form
            // yyyyMMdd_HHmmss.
            param.FileName = Application.StartupPath + "\\DataBak_#课程来源_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");

            using (new WaitCursor(this))
            {
                this.FileName = CRM.Common.FileManage.Export(param);
            }
        }
        #endregion

        private void menuStripTreeView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the item's `Name` string, so renaming a toolbar item silently disables
            // its branch.
            if (e.ClickedItem.Name == "toolStripAdd")
            {
                // The Add button first tries to store the values currently typed in. The final
                // `menuStripTreeView_Click` call below then puts the form into the Add state for
                // the next entry.
                AddSource();
                ReloadData();
                tvMenu.ExpandAll();
            }
            else if (e.ClickedItem.Name == "toolStripDelete")
            {
                if (tvMenu.GetNodeCount(false) == 0)
                {
                    MessageBox.Show("课程来源列表数据为空，不需要删除。");
                    return;
                }
                if (DeleteData())
                {
                    // The node is removed directly because `DeleteData` has already removed the
                    // entity from the cache.
                    TreeNode sel_node = (TreeNode)this.tvMenu.SelectedNode;
                        this.tvMenu.Nodes.Remove(sel_node);
                        this.tvMenu.ExpandAll();
                }
            }
            else if (e.ClickedItem.Name == "toolStripSave")
            {
            }
            else if (e.ClickedItem.Name == "toolStripCancel")
            {
                //重新加载
                this.ReloadData();

                // Cancel reloads from the cache, which discards unsaved edits, and then forces the
                // Edit state.
                this.SetEdit(CRM.Models.DataStatus.Edit);
            }
            else if (e.ClickedItem.Name == "toolStripClose")
            {
                this.Close();
            }
            else if (e.ClickedItem.Name == "toolStripExport")
            {
                this.Export();
            }
            //刷新列表
            menuStripTreeView_Click(e.ClickedItem, e);

        }

        /// <summary>
        /// 来源。
        /// </summary>
        SourceInFo source;

        /// <summary>
        /// Shortcut used by `AddSource` to put the form into the Add state.
        /// </summary>
        private void AddStatus() { SetEdit(CRM.Models.DataStatus.Add); }
        /// <summary>
        /// 增加课程来源
        /// </summary>
        /// <returns></returns>
        private bool AddSource()
        {
            bool rValue = true;
            UpdateEntity(this.txtCName);
            UpdateEntity(this.txtCComment);

            // Both checks run before returning, so a blank name and an invalid comment can each
            // show a message.
            if (String.IsNullOrEmpty(this.txtCName.Text.Trim()))
            {
                rValue = false;
                MessageBox.Show("请输入课程来源名称。");
                this.txtCName.Focus();
            }
            // The comment is rejected only when it is empty or whitespace and also equals its
            // tooltip text or is shorter than 11 characters.
            if (string.IsNullOrWhiteSpace(txtCComment.Text) && (this.txtCComment.Text == txtCComment.ToolTipText || this.txtCComment.Text.Length < 11))
            {
                rValue = false;
                MessageBox.Show("请输入课程来源说明。");
                txtCComment.Focus();
            }
            if (!rValue)
            {
                return false;
            }
            LoadEntity(chkIsEnable);
            // The duplicate check runs before `AddStatus`, while `SelectedTreeNode` still reflects
            // the current selection.
            if (DoRepeat())
            {
                return false;
            }

            this.AddStatus();

            source = new SourceInFo();
            source.Title = this.txtCName.Text.Trim();
            // ASCII apostrophes in the title are replaced with the typographic quote ‘.
            source.Title = source.Title.Replace("'", "‘");
            source.Comment = this.txtCComment.Text;
            source.Status = this.chkIsEnable.Checked;
            source.CreateUserID = Global.UserID;
            source.CreateUserName = Global.UserName;
            source.CreateTime = DateTime.Now;
            // A new GUID string becomes the ID that reloads use to find the selection again.
            source.ID = Guid.NewGuid().ToString();
            // The entity is handed to the cache with the `Insert` sync type. The tree only shows
            // it after a reload.
            cacheData.Add(source, Models.SnycType.Insert);
            this.SetEdit(Models.DataStatus.Edit);
            return rValue;
        }

        /// <summary>
        /// Flags a duplicate only while no node is remembered, meaning a new entry. The name is
        /// compared after trimming both sides, so " A " matches an existing "A"; the comment is
        /// compared exactly. The loop does not stop at a match, so each matching node shows its own
        /// message.
        /// </summary>
        private bool DoRepeat()
        {
            bool rValue = false;

            
            for (int i = 0; i < tvMenu.Nodes.Count; i++)
            {
                //同名检查
                if (this.SelectedTreeNode == null && txtCName.Text.Trim().Equals(tvMenu.Nodes[i].Text.Trim()))
                {
                    rValue = true;
                    MessageBox.Show("课程来源名称和系统已有来源重名，请修改。");
                    this.txtCName.Focus();
                }
                //说明检查
                if (this.SelectedTreeNode == null && tvMenu.Nodes[i].ToolTipText != null && txtCComment.Text.Equals(((SourceInFo)(tvMenu.Nodes[i].Tag)).Comment))
                {
                    rValue = true;
                    MessageBox.Show("课程来源说明已存在相同数据，请修改。");
                    this.txtCComment.Focus();
                }
            }
            return rValue;
        }

        private void tvMenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Ctrl+X acts as a delete shortcut, but only while the Delete button is enabled.
                if (e.KeyCode == Keys.X && this.toolStripDelete.Enabled)
                {
                    toolStripDelete_Click(null, null);
                }
            }
        }

        private void SourceManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is asked only when the form is not hosted in a tab page and is in the
            // Edit state. Choosing Cancel keeps the form open.
            if (this.TabPage == null && this.dataStates == Models.DataStatus.Edit)
            {
                if (MessageBox.Show("是否关闭？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                    this.Close();
            }
        }
    }
}
