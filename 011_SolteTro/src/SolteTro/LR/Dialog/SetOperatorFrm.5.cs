/*
 * Handlers behind an operator-editing form that keep a typed DataSet in step with its controls: a
 * tree of operators, a checked list of server kinds and a permissions dialog. Server kinds are
 * shown as list items built from KEY_COLUMN, the literal "SEPARATOR" and SERVERKINDID. Later
 * handlers recover the KEY_COLUMN value from the text before that marker and use it both for row
 * lookup and inside each operator's ServerKind column. That column holds a comma-wrapped list such
 * as ",3,7,". Every handler wraps its work in an empty catch, so any exception ends it silently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : Form
    {
        private void OnRoleTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // During Selecting, SelectedIndex is still the current tab, so this branch runs on
                // any attempt to leave tab 0.
                if (this.mainTabControl.SelectedIndex == 0)
                {
                    if (this.tvOList.SelectedNode == null)
                    {
                        // With no operator chosen, the switch is refused without opening the
                        // dialog.
                        e.Cancel = true;
                        return;
                    }

                    PermissionFrm p = new PermissionFrm(this, this.roleTable, this.PendingValues);
                    p.Text = GetLocalDataStore();

                    if (p.ShowDialog(this) == DialogResult.OK)
                    {
                        // The flag takes the dialog's value outright, and the pending values are
                        // replaced only when it reports a change.
                        this.hasUnsavedChanges = p.RolesChanged;
                        if (this.hasUnsavedChanges)
                        {
                            this.PendingValues = p.PurviewList;
                        }

                        foreach (TreeNode node in this.tvOList.Nodes)
                        {
                            bool writable; DataRow row;
                            row = this.operatorsDS1.Operators.FindByOperIDAlias(node.Text);
                            // Bit 2 of ROLEID picks the icon: ROLEID 6 gives 6 & 2 = 2, so the
                            // node is writable with image 0 and a tooltip, while ROLEID 5 gives 0,
                            // so image 1 and an empty tooltip.
                            writable = (Convert.ToInt64(row["ROLEID"]) & 2L) != 0L;
                            int state = writable ? 0 : 1;
                            node.ImageIndex = state;
                            node.SelectedImageIndex = state;
                            node.ToolTipText = writable ? GetCurrentSession2() : "";
                        }
                    }

                    // The switch is always refused here, even after OK, so the user stays on tab
                    // 0. If anything above throws, this line is skipped and the switch goes ahead.
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        private void OnRefreshOperators(object sender, EventArgs e)
        {
            try
            {
                this.RefreshOperatorList();
            }
            catch
            {
            }
        }

        private void OnAddServerKind(object sender, EventArgs e)
        {
            try
            {
                // The dialog is shown again after each rejected entry and ends on cancel or a
                // successful add. Each pass builds a fresh dialog, so earlier input is not kept.
                while (true)
                {

                    ServerKindEditFrm frm = new ServerKindEditFrm();
                    frm.comboBox1.SelectedValue = this.filterComboBox.SelectedValue;

                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        break;
                    }
                    // An entry is rejected when a row already has the same SERVERKINDID and
                    // MESSAGECLASS, or when the id equals the value from GetOperatorSettings.
                    if (this.operatorsDS1.Operators_ServerKind.Select("SERVERKINDID=" + frm.textBox1.Text + " and MESSAGECLASS='" + frm.comboBox1.SelectedValue.ToString() + "'").Length > 0
                        || frm.textBox1.Text == GetOperatorSettings())
                    {
                        MessageBox.Show(this, GetUserContext());
                        continue;
                    }

                    DataRow row = this.operatorsDS1.Operators_ServerKind.NewRow();
                    row["SERVERKINDID"] = frm.textBox1.Text;
                    row["MESSAGECLASS"] = frm.comboBox1.SelectedValue;
                    this.operatorsDS1.Operators_ServerKind.Rows.Add(row);
                    // The new item is selected, and its text follows the same KEY_COLUMN/marker/id
                    // pattern the other handlers parse.
                    this.checkedListBox3.SelectedIndex = this.checkedListBox3.Items.Add(row["KEY_COLUMN"] + "SEPARATOR" + row["SERVERKINDID"]);
                    this.AdjustListWidths();
                    this.updateOperators();
                    break;
                }
            }
            catch
            {
            }
        }

        private void OnEditServerKind(object sender, EventArgs e)
        {
            string svrKindID = "";
            DataRow row;
            try
            {
                if (this.checkedListBox3.SelectedItem == null)
                {
                    return;
                }

                svrKindID = this.checkedListBox3.SelectedItem.ToString();
                // Keeps the text before the first marker, which is the row's KEY_COLUMN value;
                // Rows.Find then looks it up as the table's primary key.
                svrKindID = svrKindID.Substring(0, svrKindID.IndexOf("SEPARATOR"));
                row = this.operatorsDS1.Operators_ServerKind.Rows.Find(svrKindID);
                if (row == null)
                {
                    return;
                }
                while (true)
                {
                    ServerKindEditFrm frm = new ServerKindEditFrm();
                    frm.textBox1.Text = row["SERVERKINDID"].ToString();
                    frm.comboBox1.SelectedValue = row["MESSAGECLASS"].ToString();

                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        break;
                    }

                    // The clash lookup runs only when the id was changed, but the
                    // GetOperatorSettings value is rejected in every case.
                    if (((row["SERVERKINDID"].ToString() != frm.textBox1.Text)
                        && (this.operatorsDS1.Operators_ServerKind.Select("SERVERKINDID=" + frm.textBox1.Text + " and MESSAGECLASS='" + frm.comboBox1.SelectedValue.ToString() + "'").Length > 0))
                        || frm.textBox1.Text == GetOperatorSettings())
                    {
                        MessageBox.Show(this, GetUserContext());
                        continue;
                    }

                    // Each column is assigned only when its value differs from the dialog.
                    if (row["SERVERKINDID"].ToString() != frm.textBox1.Text)
                    {
                        row["SERVERKINDID"] = frm.textBox1.Text;
                    }
                    if (row["MESSAGECLASS"].ToString() != frm.comboBox1.SelectedValue.ToString())
                    {
                        row["MESSAGECLASS"] = frm.comboBox1.SelectedValue;
                    }

                    // Rewrites the selected item in place so its text shows the new id.
                    this.checkedListBox3.Items[this.checkedListBox3.SelectedIndex] = row["KEY_COLUMN"] + "SEPARATOR" + row["SERVERKINDID"];
                    this.AdjustListWidths();
                    break;
                }
            }
            catch
            {
            }
        }

        private void OnApplyOperatorChecks(object sender, EventArgs e)
        {
            try
            {
                string svrKindID;
                DataRow dr;
                DataRow[] rows;

                if (this.checkedListBox3.SelectedItem == null) return;

                svrKindID = this.checkedListBox3.SelectedItem.ToString();
                svrKindID = svrKindID.Substring(0, svrKindID.IndexOf("SEPARATOR"));
                dr = this.operatorsDS1.Operators_ServerKind.Rows.Find(svrKindID);
                if (dr == null) return;

                // Deletes the server kind row, then removes its list item and strips its key from
                // every operator.
                dr.Delete();
                this.checkedListBox3.Items.Remove(this.checkedListBox3.SelectedItem);
                this.AdjustListWidths();

                // CurrentRows leaves out deleted rows, so operators already removed are not
                // touched.
                rows = this.operatorsDS1.Operators.Select("", "", DataViewRowState.CurrentRows);
                if (rows != null && rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        if (row["ServerKind"].Equals(DBNull.Value))
                        {
                            continue;
                        }

                        // Replacing ",3," with "," turns ",3,7," into ",7," and ",3," into ",",
                        // keeping the comma wrapping intact.
                        string list = row["ServerKind"].ToString().Replace("," + svrKindID + ",", ",");
                        if (row["ServerKind"].ToString() != list)
                        {
                            row["ServerKind"] = list;
                        }
                    }
                }

                this.updateOperators();
            }
            catch
            {
            }
        }

        private void OnItemCheckStateSync(object sender, EventArgs e)
        {
            try
            {
                if (this.tvOList.SelectedNode == null) return;

                DataRow row = this.operatorsDS1.Operators.FindByOperIDAlias(this.tvOList.SelectedNode.Text);
                if (row == null) return;

                string list = row["ServerKind"].ToString();
                if (string.IsNullOrEmpty(list))
                {
                    // An empty list starts as "," so the first key added gives ",3," and the
                    // ",key," search works.
                    list = ",";
                }

                // Index 0 is left out. Every other item is checked, and its key is appended if
                // missing: ",3," with keys 3 and 5 becomes ",3,5,".
                for (int jj = 1; jj < this.checkedListBox3.Items.Count; jj++)
                {
                    this.checkedListBox3.SetItemChecked(jj, true);
                    string svrKindID = this.checkedListBox3.Items[jj].ToString();
                    svrKindID = svrKindID.Substring(0, svrKindID.IndexOf("SEPARATOR"));
                    if (list.IndexOf("," + svrKindID + ",") == -1)
                    {
                        list = list + svrKindID + ",";
                    }
                }

                row["ServerKind"] = list;
            }
            catch
            {
            }
        }

        private void OnRefreshCheckedItems(object sender, EventArgs e)
        {
            try
            {
                if (this.tvOList.SelectedNode == null) return;

                DataRow row = this.operatorsDS1.Operators.FindByOperIDAlias(this.tvOList.SelectedNode.Text);
                if (row == null) return;

                string list = row["ServerKind"].ToString();
                if (string.IsNullOrEmpty(list))
                {
                    list = ",";
                }

                // Index 0 is left out again. Every other item is unchecked, and its key is cut
                // from the list: ",3,7," loses 3 to become ",7,".
                for (int jj = 1; jj < this.checkedListBox3.Items.Count; jj++)
                {
                    this.checkedListBox3.SetItemChecked(jj, false);
                    string svrKindID = this.checkedListBox3.Items[jj].ToString();
                    svrKindID = svrKindID.Substring(0, svrKindID.IndexOf("SEPARATOR"));
                    if (list.IndexOf("," + svrKindID + ",") != -1)
                    {
                        list = list.Replace("," + svrKindID + ",", ",");
                    }
                }

                // Writes the list back even when it is unchanged, so an empty value is stored as
                // ",".
                row["ServerKind"] = list;
            }
            catch
            {
            }
        }
    }
}
