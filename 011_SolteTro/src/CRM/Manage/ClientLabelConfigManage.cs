using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using static CRM.Manage.DataManage.CacheDataMange;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ClientLabelConfigManage : CRMFormBase
    {
        /// <summary>
        /// Creates a label config with a fresh GUID id (formatted with a looked-up format string),
        /// order value 0, enabled status and the current user and time as creator. It then appends
        /// the config as a root node of ConfigTree and selects it.
        /// </summary>
        private void LoadConfigTree()
        {
            ClientLabelConfig model = new ClientLabelConfig();
            SetLabelId(model, Guid.NewGuid().ToString((string)GetLookupItem(9590)));
            SetLabelTitle(model, GetLookupItem(578400));
            SetLabelNumberValue(model, 0);
            SetLabelStatus(model, true);
            SetLabelCreateTime(model, DateTime.Now);
            SetLabelCreateUserId(model, GetCurrentUserId());
            SetLabelCreateUserName(model, GetCurrentUserName());
            // The node carries the model in Tag, and RefreshSelection and RemoveConfig act only on
            // nodes whose Tag is a ClientLabelConfig.
            TreeNode node = new TreeNode();
            node.Tag = model;
            node.Text = GetLabelTitle(model);
            node.ToolTipText = GetLabelComment(model);
            // RemoveConfig takes nodes with image index 3 out of the tree without calling Save
            // with Delete.
            node.ImageIndex = 3;
            // A colored label gets white text so it stays readable on the background that
            // ColorTranslator.FromHtml parses.
            if (!string.IsNullOrEmpty(GetLabelColorValue(model)))
            {
                node.BackColor = ColorTranslator.FromHtml(GetLabelColorValue(model));
                node.ForeColor = Color.White;
            }
            IsDirty = true;
            this.ConfigTree.Nodes.Add(node);
            this.ConfigTree.SelectedNode = node;
        }

        /// <summary>
        /// Updates the navigation buttons, then saves pending edits to the previous config when a
        /// different node is chosen, then loads the new node's config into the editor controls.
        /// </summary>
        private void RefreshSelection(TreeNode node)
        {
            // Next is enabled only when CurrentIndex is before the last root node, and Previous
            // only when it is past 0. For example, with 3 nodes and CurrentIndex 2, only Previous
            // is enabled. This runs before the Tag check, so the buttons change even for a node
            // that is then ignored.
            PreviousButton.Enabled = false;
            NextButton.Enabled = false;
            if (CurrentIndex < this.ConfigTree.Nodes.Count - 1)
            {
                NextButton.Enabled = true;
            }
            if (CurrentIndex > 0)
            {
                PreviousButton.Enabled = true;
            }

            try
            {
                if (node == null || node.Tag == null || !(node.Tag is ClientLabelConfig))
                {
                    return;
                }

                #region 切换节点前保存修改
                // Each control is compared with the config still held in SelectedConfig, and any
                // difference triggers SaveCurrentConfig before the reset below overwrites the
                // controls. Without this step the edits would be lost. Reselecting the same node
                // skips the check.
                if (SelectedNode != null && SelectedConfig != null && node != SelectedNode)
                {
                    bool changed = false;
                    if (ValueTextBox.Text.Trim() != GetLabelTitle(SelectedConfig))
                    {
                        changed = true;
                    }
                    if (NameTextBox.Text.Trim() != GetLabelComment(SelectedConfig))
                    {
                        changed = true;
                    }
                    if (EnabledRadio.Checked != GetLabelStatus(SelectedConfig))
                    {
                        changed = true;
                    }
                    // A null StatusLabel.Tag never counts as a color change.
                    if (StatusLabel.Tag != null && StatusLabel.Tag.ToString() != GetLabelColorValue(SelectedConfig))
                    {
                        changed = true;
                    }
                    if (Convert.ToInt32(OrderUpDown.Value) != GetLabelNumberValue(SelectedConfig))
                    {
                        changed = true;
                    }
                    if (changed)
                    {
                        SaveCurrentConfig();
                    }
                }
                #endregion

                // AddButton is disabled during the reset and enabled again only when binding
                // finishes without an exception.
                SelectedNode = node;
                AddButton.Enabled = false;
                ValueTextBox.Text = "";
                NameTextBox.Text = "";
                OrderUpDown.Value = 0;
                StatusLabel.BackColor = Color.White;
                TitleLabel.Text = GetCurrentUserName();
                CodeLabel.Text = DateTime.Now.ToString();
                StatusLabel.ForeColor = Color.Black;
                StatusLabel.BackColor = Color.White;
                EnabledRadio.Checked = true;
                PrefixLabel.Text = (string)GetLookupItem(10490);
                HintLabel.Text = (string)GetLookupItem(578414);

                #region 将数据与界面进行绑定
                SelectedConfig = SelectedNode.Tag as ClientLabelConfig;
                ValueTextBox.Text = GetLabelTitle(SelectedConfig);
                NameTextBox.Text = GetLabelComment(SelectedConfig);
                // The int order value is converted to decimal for the NumericUpDown. A value
                // outside its Minimum and Maximum throws ArgumentOutOfRangeException, which the
                // catch below logs.
                OrderUpDown.Value = Convert.ToDecimal(GetLabelNumberValue(SelectedConfig));
                if (string.IsNullOrEmpty(GetLabelColorValue(SelectedConfig)))
                {
                    StatusLabel.BackColor = Color.White;
                    StatusLabel.ForeColor = Color.Black;
                    // StatusLabel.Tag holds the HTML color string, or an empty string when there
                    // is none, and the change check above compares against it.
                    StatusLabel.Tag = "";
                }
                else
                {
                    StatusLabel.BackColor = ColorTranslator.FromHtml(GetLabelColorValue(SelectedConfig));
                    StatusLabel.ForeColor = Color.White;
                    StatusLabel.Tag = GetLabelColorValue(SelectedConfig);
                }

                if (!GetLabelStatus(SelectedConfig))
                {
                    DisabledRadio.Checked = true;
                }
                else
                {
                    EnabledRadio.Checked = true;
                }

                TitleLabel.Text = GetLabelCreateUserName(SelectedConfig);
                CodeLabel.Text = GetLabelCreateTime(SelectedConfig).ToString();
                AddButton.Enabled = true;
                ValueTextBox.Focus();
                #endregion
            }
            catch (Exception err)
            {
                logHelper.WriteErrorLog(err);
            }
        }

        /// <summary>
        /// Nodes whose image index is not 3 and is at most 5 are first checked against stored
        /// client labels. If any stored label references the config, deletion is refused with an
        /// error box; otherwise the config is deleted through Save and its node removed. All other
        /// nodes are only removed from the tree.
        /// </summary>
        private void RemoveConfig()
        {
            if (SelectedNode == null || SelectedNode.Tag == null || !(SelectedNode.Tag is ClientLabelConfig))
            {
                return;
            }

            if (SelectedNode.ImageIndex != 3 && SelectedNode.ImageIndex <= 5)
            {
                ClientLabelConfig model = SelectedNode.Tag as ClientLabelConfig;
                int result = 0;
                // The count condition is built by joining looked-up text around the id of
                // SelectedConfig.
                string condition = string.Concat(GetLookupItem(578478), GetLabelId(SelectedConfig), GetLookupItem(64904));
                using (SQLiteCRMDbContext dbContext = new SQLiteCRMDbContext())
                {
                    result = CountLabels(dbContext.ClientLabelInFoModel, condition);
                }

                if (result > 0)
                {//存在数据的 不能删除
                    MessageBox.Show((string)GetLookupItem(578502), (string)GetLookupItem(269164), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ClientLabelConfigManageModel.Save(model, DataOperationType.Delete);
                this.ConfigTree.Nodes.Remove(SelectedNode);
                return;
            }

            // Clearing SelectedConfig and SelectedNode before the reselect makes RefreshSelection
            // skip its save check against the removed config.
            this.ConfigTree.Nodes.Remove(SelectedNode);
            SelectedConfig = null;
            SelectedNode = null;
            if (this.ConfigTree.Nodes.Count > 0)
            {
                this.ConfigTree.SelectedNode = this.ConfigTree.Nodes[0];
            }
        }

        /// <summary>
        /// Advances CurrentIndex and selects that root node. At the last node it does nothing: with
        /// 4 nodes and CurrentIndex 3, 3 + 1 &gt;= 4 returns early.
        /// </summary>
        private void MoveNext2()
        {
            if (CurrentIndex + 1 >= this.ConfigTree.Nodes.Count)
            {
                return;
            }

            CurrentIndex++;
            this.ConfigTree.SelectedNode = this.ConfigTree.Nodes[CurrentIndex];
        }

        /// <summary>
        /// Steps CurrentIndex back one root node and selects it, stopping at index 0.
        /// </summary>
        private void MovePrevious()
        {
            if (CurrentIndex - 1 < 0)
            {
                return;
            }

            CurrentIndex--;
            this.ConfigTree.SelectedNode = this.ConfigTree.Nodes[CurrentIndex];
        }
    }
}
