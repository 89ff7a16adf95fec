/*
 * Edits extend-item configuration records through a tree of data types on the left and a detail
 * form on the right, storing them in the local SQLite table ExtendItemConfigInFo. Each node's Tag
 * first holds a type name copied from its parent and is replaced by the new record's ID once an
 * insert succeeds; a node's Name becomes the ParentID of records created under it. AfterSelect
 * rebuilds the radio-button editor in panel2 and resets the type combo. The toolbar handler
 * dispatches by button name to save, add item, add group or delete, and save and delete finish by
 * calling ExtendItemConfigManage_Load to reload the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRM.SQLiteDataHelper;
using CRM.Models;
using CRM.Manage.DataManage;
using WeiXin.Common;
using CRM.Common;

namespace CRM.Manage
{
    /// <summary>
    /// 附加数据配置管理
    /// </summary>
    public partial class ExtendItemConfigManage : CRMFormBase
    {
        /// <summary>
        /// These texts match the Text of the designer-built tree nodes; the GroupType text is also
        /// reused as the tooltip of nodes added at run time.
        /// </summary>
        private const string NodeText_Text = "文字";
        private const string NodeText_CheckBox = "多选";
        private const string NodeText_DateTime = "日期";
        private const string NodeText_RadionButton = "单选";
        private const string NodeText_Number = "数值";

        private const string NodeText_GroupType = "附加数据";

        private const string NodeText_BakFile = "备份文件";
        private const string NodeText_StaticResource = "静态资源";
        //数据类型
        private static readonly string NodeType_Text = CRM.Models.ExtendItemDataType.Text.ToString();
        /// <summary>
        /// Enum names as strings, compared against node Tags, which hold the same names (the
        /// designer nodes use literal tags such as "Bak" and "Static").
        /// </summary>
        private static readonly string NodeType_Number = CRM.Models.ExtendItemDataType.Number.ToString();
        private static readonly string NodeType_DateTime = CRM.Models.ExtendItemDataType.DateTime.ToString();
        private static readonly string NodeType_Bak = CRM.Models.ExtendItemDataType.Bak.ToString();
        private static readonly string NodeType_StaticResource = CRM.Models.ExtendItemDataType.Static.ToString();

        public ExtendItemConfigManage()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tvConfigTitle_AfterSelect(object sender, TreeViewEventArgs e)
        {
            #region 刷新面板
            // Clearing first means only the current node's editor remains; for any node not tagged
            // as a radio button the panel stays empty.
            this.panel2.Controls.Clear();
            TreeNode tn = e.Node;
            //判断结点是否为单选
            if (tn.Tag != null && tn.Tag.ToString().Equals(Models.ExtendItemDataType.RadionButton.ToString()))
            {
                ucRadionButton radionButtonNew = new ucRadionButton();
                // ID takes the node's position among its siblings, not a record ID.
                radionButtonNew.ID = tn.Index;
                // Child nodes in the tree take precedence; only a leaf falls back to cached config
                // records whose ParentID equals the node's Name.
                if (tn.Nodes.Count > 0)
                {
                    radionButtonNew.LoadData(tn.Nodes);
                }
                else
                {
                    List<ExtendItemConfig> itemMultipleselectionList =
                        CommData.ExtendItemConfigAll.FindAll(p => p.ParentID.Equals(e.Node.Name));
                    if (itemMultipleselectionList != null && itemMultipleselectionList.Count > 0)
                    {
                        radionButtonNew.LoadData(itemMultipleselectionList);
                    }
                }
                this.panel2.Controls.Add(radionButtonNew);
            }
            #endregion

            #region 基本信息
            // Every selection resets the type to -1, so a later save or add without picking a type
            // passes -1 through the enum cast.
            this.dropDownBoxType.SelectedIndex = -1;//附加数据类型

            // The test is on the text, so any node labelled 备份文件 gets the backup table hint
            // whatever its Tag; untagged, GroupRoot and "CheckBox" nodes keep the current text,
            // and every other tagged node has it cleared.
            if (tn.Text == NodeText_BakFile)
            {
                this.txtDefaultContent.Text = "选择备份的数据表：1.用户信息表(PopedomUserInFo) 2.公共附加数据表(ExtendItemConfigInFo)（用竖线|拆分）";
            }
            else if (tn.Tag == null || Tool.Empty(tn.Tag.ToString()) || tn.Tag.ToString().ToLower() == CRM.Models.ExtendItemDataType.GroupRoot.ToString().ToLower()||tn.Tag.ToString()=="CheckBox")
            {
            
            }
            else
            {
                this.txtDefaultContent.Text = "";
            }
            #endregion
        }

        /// <summary>
        /// 工具栏按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Save needs a selected node with a non-empty Tag and a matching cached record, then
            // copies the form fields into that record, updates it in SQLite and reloads the form.
            if (e.ClickedItem.Name == toolBtnSave.Name)
            {
                string title = this.txtExtendItemTitle.Text.Trim();

                ExtendItemConfig configModel = null;//配置主表
                // SelectedNode is dereferenced directly, so a node must be selected before any
                // toolbar button is used.
                TreeNode tn = this.tvConfigTitle.SelectedNode;
                if (tn.Tag != null && tn.Tag.ToString() != "")
                {
                    // The record is looked up by the ID held in txtDefaultContent.Tag, not the
                    // node's Tag; SingleOrDefault throws if two cached records share that ID.
                    configModel = CacheExtendItemConfigManage.Get().SingleOrDefault(p => p.ID == this.txtDefaultContent.Tag.ToString());

                    if (configModel == null)
                    {
                        MessageBox.Show("当前节点无配置项，编辑前请先增加节点");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("当前为分组节点，只允许修改配置项！");
                    return;
                }

                if (Tool.Empty(title))
                {
                    MessageBox.Show("配置项的标题不能为空");
                    return;
                }

                configModel.Title = title;//配置名称
                configModel.IsOnly = this.chkIsOnly.Checked;//是否为必填
                configModel.DefaultContent = this.txtDefaultContent.Text.Trim();//配置项的默认值

                // The cast uses the combo's item position, so the item order has to line up with
                // the enum's numeric values.
                configModel.ExtendItemDataType = (CRM.Models.ExtendItemDataType)this.dropDownBoxType.SelectedIndex;//附加数据类型

                // The update matches on ID and writes the whole model back.
                Global.SqliteClient.LocalDbContext.ExtendItemConfigInFo.Update(r => r.ID == configModel.ID, configModel);

                base.ShowUpdateMsg();

                ExtendItemConfigManage_Load(null, null);
            }
            else
            {
                #region 增加节点
                if (e.ClickedItem.Name == toolBtnNewExtendItem.Name)
                {
                    //新添加配置项
                    TreeNode tn = this.tvConfigTitle.SelectedNode;

                    // Only tagged nodes accept new items; untagged top-level nodes have no data
                    // mode.
                    if (tn.Tag == null || Tool.Empty(tn.Tag.ToString()))
                    {
                        MessageBox.Show("请选择配置项模式。请先增加分组，然后再增加项！");
                        return;
                    }
                    // Backup and static resource groups take no child items.
                    if (tn.Tag.ToString() == NodeType_Bak || tn.Tag.ToString() == NodeType_StaticResource)
                    {
                        MessageBox.Show("当前节点类型为备份文件，备份文件不支持增加节点");
                        return;
                    }

                    // GetNodeCount(false) counts direct children only, so under a node that
                    // already has 2 children the new one is named 附加数据项2.
                    TreeNode node_NewItem = new TreeNode("附加数据项" + tn.GetNodeCount(false));
                    node_NewItem.ImageIndex = tn.ImageIndex;
                    node_NewItem.Tag = tn.Tag;
                    // The child copies the parent's Name, Tag and image; its Tag is replaced by
                    // the record ID only after a successful insert.
                    node_NewItem.Name = tn.Name;
                    node_NewItem.ToolTipText = NodeText_GroupType;
                    tn.Nodes.Add(node_NewItem);

                    // Selecting the node raises AfterSelect, which resets the type combo to -1 and
                    // may clear the default content before those fields are read below.
                    tvConfigTitle.SelectedNode = node_NewItem;

                    #region 保存 必须保存后才能加载数据取得ID
                    ExtendItemConfig configModel = new ExtendItemConfig();
                    // "N" formats the GUID as 32 hex digits without hyphens.
                    configModel.ID = Guid.NewGuid().ToString("N");
                    // ParentID is the parent node's Name, which is what AfterSelect uses to find
                    // the records of a leaf node.
                    configModel.ParentID = tn.Name;//父级列ID
                    configModel.CreateTime = DateTime.Now;
                    configModel.CreateUserID = Global.UserID;
                    configModel.CreateUserName = Global.UserName;

                    #region 附加数据类型
                    configModel.ExtendItemDataType = (Models.ExtendItemDataType)this.dropDownBoxType.SelectedIndex;//附加数据类型

                    configModel.Title = this.txtExtendItemTitle.Text.Trim();//配置名称
                    configModel.DefaultContent = this.txtDefaultContent.Text.Trim();//配置项的默认值
                    configModel.IsOnly = this.chkIsOnly.Checked;//是否为必填
                    #endregion
                    int outdata;
                    DbReturnEntity db = Global.SqliteClient.LocalDbContext.ExtendItemConfigInFo.Add(configModel, out outdata);
                    // On failure no message is shown, and the node stays in the tree carrying the
                    // parent's Tag.
                    if (db.ReturnCode == DbReturnEntity.Code_Success)
                    {
                        ShowNewMsg();
                        this.tvConfigTitle.SelectedNode.Tag = configModel.ID;
                    }

                    #endregion
                }
                #endregion

                #region 添加类型
                else if (e.ClickedItem.Name == toolBtnAddGroupType.Name)
                {
                    //备份文件、静态文件内容
                    string backupFile = NodeType_Bak;
                    string staticResource = NodeType_StaticResource;

                    string backupFileType = "备份文件（如数据库文件）";
                    string staticResourceType = "静态资源（流量、截图等）";

                    // The returned strName is compared below with the two fixed labels passed in
                    // here to decide what kind of group is created.
                    NodeName AddGroupType = new NodeName("类型标题", this.tvConfigTitle.SelectedNode.Text,
                        backupFile, backupFileType, staticResource, staticResourceType);
                    if (AddGroupType.ShowDialog(this) == DialogResult.OK)
                    {
                        TreeNode Node_NewGroup = new TreeNode(AddGroupType.strName);
                        Node_NewGroup.ToolTipText = NodeText_GroupType;

                        // An exact match on the backup label gives a Bak group with image 5 and
                        // the table hint; the static label gives Static with image 5; any other
                        // name gives a GroupRoot group with image 2.
                        if (backupFileType == AddGroupType.strName)
                        {
                            Node_NewGroup.Tag = NodeType_Bak;
                            Node_NewGroup.ImageIndex = 5;

                            this.txtDefaultContent.Text = "选择备份的数据表：1.用户信息表(PopedomUserInFo) 2.公共附加数据表(ExtendItemConfigInFo)（用竖线|拆分）";
                        }
                        else if (staticResourceType == AddGroupType.strName)
                        {
                            Node_NewGroup.Tag = NodeType_StaticResource;
                            Node_NewGroup.ImageIndex = 5;
                        }
                        else
                        {
                            // This Tag holds the enum value itself rather than a string; the
                            // ToString comparisons in AfterSelect still match it.
                            Node_NewGroup.Tag = CRM.Models.ExtendItemDataType.GroupRoot;
                            Node_NewGroup.ImageIndex = 2;
                        }

                        // New groups are always added at the top level.
                        this.tvConfigTitle.Nodes.Add(Node_NewGroup);

                        // AfterSelect runs here and clears txtDefaultContent for Bak and Static
                        // tags but leaves it for GroupRoot, before the non-empty check below.
                        tvConfigTitle.SelectedNode = Node_NewGroup;
                        #region 保存
                        #region 新建分组也需要添加到数据库
                        // A record is written only when a name was given and the default content
                        // is non-empty; otherwise the group exists only in the tree.
                        if (AddGroupType != null && !Tool.Empty(AddGroupType.strName)
                            && !Tool.Empty(this.txtDefaultContent.Text.Trim()))
                        {
                            ExtendItemConfig configModel = new ExtendItemConfig();
                            configModel.ID = Guid.NewGuid().ToString("N");

                            configModel.CreateTime = DateTime.Now;
                            configModel.CreateUserID = Global.UserID;
                            configModel.CreateUserName = Global.UserName;

                            configModel.ExtendItemDataType = (Models.ExtendItemDataType)this.dropDownBoxType.SelectedIndex;//附加数据类型
                            configModel.IsOnly = this.chkIsOnly.Checked;//是否为必填

                            configModel.ParentID = Node_NewGroup.Name;//父级列ID
                            configModel.Title = AddGroupType.strName;//配置名称
                            configModel.DefaultContent = this.txtDefaultContent.Text.Trim();//配置项的默认值

                            int outdata;
                            DbReturnEntity db = Global.SqliteClient.LocalDbContext.ExtendItemConfigInFo.Add(configModel, out outdata);
                            if (db.ReturnCode == DbReturnEntity.Code_Success)
                            {
                                // Once stored, the group's Tag becomes the record ID, like items
                                // added under it.
                                this.tvConfigTitle.SelectedNode.Tag = configModel.ID;
                                ShowNewMsg();
                            }
                        }
                        #endregion
                        #endregion
                    }

                }
                #endregion
                else if (e.ClickedItem.Name == toolBtnDelete.Name)
                {
                    if (DialogResult.Yes == MessageBox.Show("确定要删除选择项吗？", "SOLVOTRO C/S Help;", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        if (tvConfigTitle.SelectedNode != null)
                        {
                            // The Tag is read as a string; an empty value or a group label ends
                            // the delete without removing anything.
                            string id = com.ConverterToString(tvConfigTitle.SelectedNode.Tag);
                            if (id == "" || id == "备份文件" || id == "静态资源") //分组信息不删除
                            {
                                return;
                            }
                            // The parent is captured before deleting and reloading so its text can
                            // be used to reselect a node afterwards.
                            TreeNode treeNode = tvConfigTitle.SelectedNode.Parent;
                            CacheExtendItemConfigManage.Get().Delete(id,null,true);

                            ExtendItemConfigManage_Load(null, null);

                            if (treeNode != null)
                            {
                                // The parent's text is matched among its siblings after the
                                // reload, and the first match is selected, so duplicate texts
                                // resolve to the earliest node.
                                TreeNodeCollection treeNodes = treeNode.Parent.Nodes;
                                foreach (TreeNode node in treeNodes)
                                {
                                    if (node.Text == treeNode.Text)
                                    {
                                        this.tvConfigTitle.SelectedNode = node;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        private void tvConfigTitle_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F closes the form.
            if (e.Control && e.KeyCode == Keys.F)//ctrl +f
            {
                this.Close();

            }
            else if (e.Control && e.KeyCode == Keys.Z)//ctrl +z
            {
                // Ctrl+Z calls DefaultItemConfigBase only when the first top-level node's Name
                // equals 文字, comparing a Name with a display-text constant.
                if (tvConfigTitle.Nodes[0].Name == NodeText_Text)
                {
                    DefaultItemConfigBase();

                }
            }
        }

        private void ExtendItemConfigManage_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
