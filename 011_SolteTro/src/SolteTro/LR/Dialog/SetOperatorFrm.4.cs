/*
 * Edits or removes the operator selected in the tvOList tree, keeping the tbl_Operators rows of
 * operatorsDS1, the "&"-delimited operator lists in each row's "flag" column, the BindNames rename
 * map and the tree nodes in step. Both handlers find the row with Rows.Find on the selected node's
 * text, so the node text must equal the row's primary-key value. Both stop early when the operator
 * is locked and ask for confirmation when GetOperatorStateCode reports a positive code. Renaming
 * rewrites every stored reference before the row's UID changes, because the rewrite and the
 * BindNames entry are keyed on the old name.
 */
using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using DALDELIO.Model;
using LiveReception;
using System.Timers;
using SolteTro.LR.Dialog;
using System.Management;
using System.Web.Services;
using System.Xml.Serialization;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : Form
    {
        private void OnEditOperatorClick(object sender, EventArgs e)
        {
            try
            {
                if (tvOList.SelectedNode == null) return;
                // The node text is the key value; a node whose row is gone or deleted ends the
                // handler quietly.
                DataRow pDrv = (DataRow)operatorsDS1.tbl_Operators.Rows.Find(tvOList.SelectedNode.Text);
                if (pDrv == null) return;

                // Either lock later stops the dialog from allowing a user-name change.
                bool IsAdmin = false;
                IsAdmin = IsOperateAccountLocked();
                bool IsAdmin2 = false;
                IsAdmin2 = IsUserNameLocked(CheckStringValue(pDrv["UID"]));
                if (IsAdmin2)
                {
                    // A locked user name can be edited only by the logged-in user whose login name
                    // equals that UID. Anyone else gets a message built from the UID and the
                    // handler returns.
                    if ((string)GetLoginName(TxDFpkJotbebrlyYMCjF()) != (string)CheckStringValue(pDrv["UID"]))
                    {
                        MessageBox.Show(string.Format(jsQX4QJMBqaX8DumI9hJ(180122), CheckStringValue(pDrv["UID"])));
                        return;
                    }
                }

                OperatorEdit frm;
                bool nameChanged;
                while (true)
                {
                    frm = new OperatorEdit();
                    frm.IsForbiddenModifyUserName = IsAdmin || IsAdmin2;
                    if (!string.IsNullOrEmpty((string)GetUserInfo())) frm.Text = (string)GetUserInfo();
                    // The text box is prefilled with the UID, trimmed, with one encoded substring
                    // removed.
                    frm.textBox1.Text = pDrv["UID"].ToString().Trim().Replace(jsQX4QJMBqaX8DumI9hJ(62676), "");
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    nameChanged = Convert.ToString(pDrv["UID"]) != frm.textBox1.Text;
                    if (!nameChanged) break;
                    // The new name goes into the Compute filter with single quotes doubled, so a
                    // name such as O'Neil cannot end the string literal early. A result of zero or
                    // less accepts the name. Any larger result shows a message and loops back.
                    if (CheckIntValue(operatorsDS1.tbl_Operators.Compute(jsQX4QJMBqaX8DumI9hJ(179996), jsQX4QJMBqaX8DumI9hJ(117562) + frm.textBox1.Text.Replace("'", "''") + jsQX4QJMBqaX8DumI9hJ(64904))) <= 0) break;
                    MessageBox.Show(this, (string)GetUserContext());
                }

                if (nameChanged)
                {
                    // A positive state code for the old UID asks for confirmation. The message
                    // template gets the UID substituted, and No is the default button.
                    if (GetOperatorStateCode(GetPublicData(), pDrv["UID"].ToString()) > 0)
                    {
                        string ss = (string)GetOperatorCache();
                        string ss1 = ((string)GetDepartmentSource()).Replace(jsQX4QJMBqaX8DumI9hJ(36730), pDrv["UID"].ToString());
                        MessageBoxButtons mbs = MessageBoxButtons.YesNo;
                        System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(this, ss1, ss, mbs, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        if (dr != System.Windows.Forms.DialogResult.Yes) return;
                    }

                    // An empty filter with CurrentRows returns every row not marked deleted.
                    DataRow[] dvOperator = operatorsDS1.tbl_Operators.Select("", "", DataViewRowState.CurrentRows);
                    if (dvOperator != null && dvOperator.Length > 0)
                    {
                        foreach (DataRow dr in dvOperator)
                        {
                            if (dr["flag"].Equals(DBNull.Value) || dr["flag"].ToString() == null)
                            {
                                continue;
                            }
                            // Rewrites the token in place. With old name "a" and new name "c",
                            // "&a&b&" becomes "&c&b&". This must run while pDrv["UID"] still holds
                            // the old name.
                            string strNew = dr["flag"].ToString().Replace("&" + pDrv["UID"] + "&", "&" + frm.textBox1.Text + "&");
                            if (dr["flag"].ToString() != strNew)
                            {
                                dr["flag"] = strNew;
                            }

                        }
                    }


                    if (Convert.ToString(pDrv["UID"]) != frm.textBox1.Text)
                    {
                        // BindNames records old name to new name. An existing entry for the old
                        // name is overwritten, not duplicated.
                        if (BindNames.ContainsKey(Convert.ToString(pDrv["UID"])))
                        {
                            BindNames[Convert.ToString(pDrv["UID"])] = frm.textBox1.Text;
                        }
                        else
                        {

                            BindNames.Add(Convert.ToString(pDrv["UID"]), frm.textBox1.Text);

                        }
                        // The row's key changes only after all references to the old name have
                        // been rewritten.
                        pDrv["UID"] = frm.textBox1.Text;
                    }


                    try
                    {
                        if (IsMrrAndOperatorSite())
                        {
                            CustomMadeMethod.MrrSettingsModel o = new CustomMadeMethod.MrrSettingsModel();
                            foreach (CustomMadeMethod.MrrSettingsModel sm in CustomMadeMethod.mrrList)
                            {

                                if ((string)GetMrrUserName(sm) == tvOList.SelectedNode.Text)
                                {
                                    o = sm;
                                    break;
                                }
                            }
                            SetMrrUserName(o, frm.textBox1.Text);
                            CustomMadeMethod.mrrList[CustomMadeMethod.mrrList.IndexOf(o)] = o;
                        }
                    }
                    catch (Exception ex1)
                    {

                        // Any failure while updating the mrr list is logged and does not stop the
                        // rename.
                        LogDebugText("修改密码播出墙的默认会议室id时:" + ex1.ToString());
                    }

                    tvOList.SelectedNode.Text = frm.textBox1.Text;
                    // The node's Name is kept equal to the UID so that Nodes.RemoveByKey in
                    // OnRemoveOperatorClick can find it.
                    tvOList.SelectedNode.Name = frm.textBox1.Text;
                    LoadOperatorSettings();
                }

                // The password is stored encrypted with the site id. This runs whether or not the
                // name changed. The field is written only when the encrypted text differs, which
                // leaves an unchanged row unmodified.
                string uidOperation = (string)EncryptText(frm.textBox2.Text, PublicData.siteid);
                if (!string.Equals(Convert.ToString(pDrv["fsLoginPassword"]), uidOperation))
                {
                    pDrv["fsLoginPassword"] = uidOperation;
                }
            }
            catch { }
        }

        private void OnRemoveOperatorClick(object sender, EventArgs e)
        {
            try
            {
                if (tvOList.SelectedNode == null) return;
                DataRow pDrv = (DataRow)operatorsDS1.tbl_Operators.Rows.Find(tvOList.SelectedNode.Text);
                if (pDrv == null) return;

                bool IsAdmin = false;
                IsAdmin = IsOperateAccountLocked();
                // A locked account cannot remove anyone, and a locked user name cannot be removed.
                if (IsAdmin)
                {
                    MessageBox.Show(jsQX4QJMBqaX8DumI9hJ(180244));
                    return;
                }
                bool IsAdmin2 = false;
                IsAdmin2 = IsUserNameLocked(CheckStringValue(pDrv["UID"]));
                if (IsAdmin2)
                {
                    MessageBox.Show(string.Format(jsQX4QJMBqaX8DumI9hJ(180372), CheckStringValue(pDrv["UID"])));
                    return;
                }

                int count = 0;
                // Selects rows matching a filter built around this UID, with quotes doubled. It
                // counts those whose decoded column value has bit 2 set; for example, 6 (binary
                // 110) counts and 5 (101) does not. With no such row, a message is shown and
                // nothing is removed.
                DataRow[] dvOperator = operatorsDS1.tbl_Operators.Select(jsQX4QJMBqaX8DumI9hJ(179690) + pDrv["UID"].ToString().Replace("'", "''") + jsQX4QJMBqaX8DumI9hJ(64904), "", DataViewRowState.CurrentRows);
                foreach (DataRow drChild in dvOperator)
                {
                    if ((ParseLongValue(drChild[jsQX4QJMBqaX8DumI9hJ(179654)]) & 2L) != 0L)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    MessageBox.Show((string)GetMenuSource());
                    return;
                }

                MessageBoxButtons mbs = MessageBoxButtons.YesNo;
                string ss = (string)GetRoleSource();
                string ss1 = (string)GetPermissionSource();
                DialogResult dr = System.Windows.Forms.MessageBox.Show(this, ss1, ss, mbs, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dr != DialogResult.Yes)
                {
                    return;
                }

                if (GetOperatorStateCode(GetPublicData(), pDrv["UID"].ToString()) > 0)
                {
                    ss1 = ((string)GetDepartmentSource()).Replace(jsQX4QJMBqaX8DumI9hJ(36730), pDrv["UID"].ToString());
                    mbs = MessageBoxButtons.YesNo;
                    dr = System.Windows.Forms.MessageBox.Show(this, ss1, ss, mbs, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }
                }

                DataRow[] pDrvs = operatorsDS1.tbl_Operators.Select("", "", DataViewRowState.CurrentRows);
                if (pDrvs != null && pDrvs.Length > 0)
                {
                    foreach (DataRow dr4 in pDrvs)
                    {
                        if (dr4["flag"].Equals(DBNull.Value) || dr4["flag"].ToString() == null)
                        {
                            continue;
                        }
                        // Removes the token and keeps one delimiter. For example, removing "a"
                        // turns "&a&b&" into "&b&" and "&b&a&" into "&b&".
                        string strNew = dr4["flag"].ToString().Replace("&" + pDrv["UID"] + "&", "&");
                        if (dr4["flag"].ToString() != strNew)
                        {
                            dr4["flag"] = strNew;
                        }

                    }
                }

                // The node is removed by key before the row is deleted, because pDrv["UID"] cannot
                // be read from a deleted row.
                tvOList.Nodes.RemoveByKey(pDrv["UID"].ToString());
                // Delete marks the row as deleted, so later Select calls with CurrentRows skip it.
                pDrv.Delete();
                if (tvOList.Nodes.Count > 0)
                {
                    // After a removal the first remaining node becomes selected and gets the
                    // highlight colours by hand. An empty tree clears the selection.
                    tvOList.SelectedNode = tvOList.Nodes[0];
                    if (tvOList.SelectedNode != null)
                    {
                        tvOList.SelectedNode.ForeColor = SystemColors.HighlightText;
                        tvOList.SelectedNode.BackColor = GetHighlightColor();
                    }
                }
                else
                {
                    tvOList.SelectedNode = null;
                }
            }
            catch { }
        }
    }


}
