/*
 * Handles the group-management button and the permission tree of the advanced settings form. The
 * add-group handler edits the selected user-group node through an AddGroup dialog. It then pushes
 * a renamed or re-keyed group onto the matching entries of RecoveryUsers. For the permission tree,
 * BeforeSelect saves the outgoing node's check boxes as a string of '1' and '0' in TreeNodeKeyMap
 * under that node's name, and AfterSelect loads the incoming node's string back into the boxes.
 * Exceptions in every handler are caught and discarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using CRM.Models;
using SolteTro.LR.Properties;

namespace CRM.Manage
{
    public partial class AdvancedSetting : CRMFormBase
    {
        #region 按钮
        /// <summary>
        /// Opens AddGroup on the selected user-group node and applies the result; nothing changes
        /// when there is no selection, the dialog is cancelled or RecoveryManage comes back blank.
        /// </summary>
        private void HandleAddGroupClick(object sender, EventArgs e)
        {
            try
            {
                if (userGroupTree.SelectedNode == null)
                {
                    return;
                }
                // The node's Name holds the group key and its Text the display name; both are
                // captured before the dialog so the old key can still be compared and looked up
                // afterwards.
                string recoverManage = userGroupTree.SelectedNode.Name;  //原值
                string strGroupName = userGroupTree.SelectedNode.Text;  //原值
                AddGroup form = new AddGroup(PdFcenOFmpI, recoverManage, strGroupName);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(form.RecoveryManage))
                    {
                        // When the key is unchanged, only the display name changed, so the node
                        // text and each RecoveryUsers entry whose id equals the key get the new
                        // name.
                        if (recoverManage == form.RecoveryManage)
                        {
                            userGroupTree.Nodes[recoverManage].Text = form.GroupName;
                            foreach (RecoveryUserInfo item in RecoveryUsers)
                            {
                                if ((string)GetRecoveryUserId(item) == recoverManage)
                                {
                                    SetGroupName(item, form.GroupName);
                                }
                            }
                        }
                        else
                        {
                            // When the key changed, the old node is dropped and a new node is
                            // added under the new key, so later Nodes[key] lookups use the new
                            // key; PdFcenOFmpI loses the new key and gains the old key mapped to
                            // itself.
                            userGroupTree.Nodes[recoverManage].Remove();
                            PdFcenOFmpI.Remove(form.RecoveryManage);
                            PdFcenOFmpI.Add(recoverManage, recoverManage);
                            userGroupTree.Nodes.Add(form.RecoveryManage, form.GroupName);
                            // The new node is selected and painted with highlight colours by hand,
                            // the same look OnResetClick applies.
                            userGroupTree.SelectedNode = userGroupTree.Nodes[form.RecoveryManage];
                            if (userGroupTree.SelectedNode != null)
                            {
                                userGroupTree.SelectedNode.ForeColor = Color.White;
                                userGroupTree.SelectedNode.BackColor = SystemColors.Highlight;
                            }
                            // Users still carrying the old key are moved to the new key and name;
                            // the static string.Equals returns false for a null id instead of
                            // throwing.
                            foreach (RecoveryUserInfo item in RecoveryUsers)
                            {
                                if (string.Equals((string)GetRecoveryUserId(item), recoverManage))
                                {
                                    SetRecoveryUserId(item, form.RecoveryManage);
                                    SetGroupName(item, form.GroupName);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }

        }

        #endregion

        /// <summary>
        /// Builds one character per permission box, '1' when checked, from NotifyAccessBox through
        /// ManageAccessBox; for example, only those two checked gives "1000000000000001".
        /// OnGroupTreeAfterSelect reads the string back by position, so reordering these lines
        /// changes what stored strings mean.
        /// </summary>
        private string BuildAccessMask()
        {
            string sql = "";

            try
            {
                sql = sql + (NotifyAccessBox.Checked ? "1" : "0");
                sql = sql + (BrowseAccessBox.Checked ? "1" : "0");
                sql = sql + (ImportAccessBox.Checked ? "1" : "0");
                sql = sql + (ArchiveAccessBox.Checked ? "1" : "0");
                sql = sql + (ShareAccessBox.Checked ? "1" : "0");
                sql = sql + (ApproveAccessBox.Checked ? "1" : "0");
                sql = sql + (PrintAccessBox.Checked ? "1" : "0");
                sql = sql + (ModifyAccessBox.Checked ? "1" : "0");
                sql = sql + (ExportAccessBox.Checked ? "1" : "0");
                sql = sql + (DeleteAccessBox.Checked ? "1" : "0");
                sql = sql + (AddAccessBox.Checked ? "1" : "0");
                sql = sql + (TransferAccessBox.Checked ? "1" : "0");
                sql = sql + (ReviewAccessBox.Checked ? "1" : "0");
                sql = sql + (ViewAccessBox.Checked ? "1" : "0");
                sql = sql + (EditAccessBox.Checked ? "1" : "0");
                sql = sql + (ManageAccessBox.Checked ? "1" : "0");
            }
            catch (Exception ex)
            {
            }
            return sql;
        }


        /// <summary>
        /// Runs while SelectedNode is still the outgoing node, so the current boxes are saved as
        /// that node's string before the selection moves.
        /// </summary>
        private void OnGroupTreeBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            string strGroup = "";
            try
            {
                if (GroupTree.SelectedNode == null)
                {
                    return;
                }
                // Clears the highlight that OnResetClick puts on the node.
                GroupTree.SelectedNode.BackColor = Color.Empty;
                GroupTree.SelectedNode.ForeColor = Color.Black;
                strGroup = BuildAccessMask();
                // Prefixing "" turns a null Name into an empty key. A node with no entry gets one
                // unless its string equals ReservedName; an existing entry is always overwritten.
                if (!TreeNodeKeyMap.ContainsKey("" + GroupTree.SelectedNode.Name))
                {
                    if (strGroup == ReservedName)
                    {
                        return;
                    }
                    TreeNodeKeyMap.Add("" + GroupTree.SelectedNode.Name, strGroup);
                    return;
                }
                TreeNodeKeyMap["" + GroupTree.SelectedNode.Name] = strGroup;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs after the selection has moved and shows the new node's stored string in the boxes.
        /// </summary>
        private void OnGroupTreeAfterSelect(object sender, TreeViewEventArgs e)
        {

            string strGroup = "";
            int i = 0;
            try
            {
                if (GroupTree.SelectedNode != null)
                {
                    if (!TreeNodeKeyMap.ContainsKey("" + GroupTree.SelectedNode.Name))
                    {
                        // A group with no stored mask shows every box checked; the loop runs once
                        // per element of accessBoxes and finds each box by the name "checkBox"
                        // plus a one-based index.
                        for (i = 0; i < accessBoxes.Length; i++)
                        {
                            ((CheckBox)Controls.Find("checkBox" + (i + 1), true)[0]).Checked = true;
                        }
                        return;
                    }
                    strGroup = TreeNodeKeyMap["" + GroupTree.SelectedNode.Name];

                    // Character i sets the box named "checkBox" plus (i + 1), so a 16-character
                    // string drives checkBox1 to checkBox16; if Controls.Find finds no match,
                    // indexing [0] throws and the catch leaves the remaining boxes unchanged.
                    for (i = 0; i < strGroup.Length; i++)
                    {
                        ((CheckBox)Controls.Find("checkBox" + (i + 1), true)[0]).Checked = (strGroup.Substring(i, 1) == "1");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only re-highlights the selected GroupTree node; the check boxes and TreeNodeKeyMap are
        /// not touched.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            try
            {
                if (GroupTree.SelectedNode != null)
                {
                    GroupTree.SelectedNode.BackColor = SystemColors.Highlight;
                    GroupTree.SelectedNode.ForeColor = Color.White;
                }
            }
            catch (Exception ex)
            {
            }

        }
    }
}
