/*
 * Handles the events of a form that edits operator rows. The selected tree node's text is the key
 * used to find a row in operatorsDS1.Operators, and the handlers copy the two text boxes into that
 * row's password and OutPassword columns, or blank them. Radio buttons decide which text boxes are
 * enabled; unchecking one empties its box and the matching column. When vu9cRNKSIGO reports index
 * 0, a tab change is cancelled and MKP_frmPermission opens instead. On OK, the tree nodes' icons
 * and tooltips are refreshed from each row's Purview bits.
 */
using System;
using System.Data;

using System.Windows.Forms;
using SolteTro.LR.DS;
namespace SolteTro.LR.Dialog
{
    //Form_录入操作员
    public partial class MKP_SetOperator : Form
    {
        #region 事件

        /// <summary>
        /// Passes the selected node's row to ApplyRow. Rows.Find needs a primary key on Operators,
        /// and the node text is the key value. Nothing happens when no node is selected or no row
        /// matches.
        /// </summary>
        private void OnApplyClicked(object a, EventArgs b)
        {
            DataRow c;
            if (tvOList.SelectedNode != null)
            {
               c = (DataRow)operatorsDS1.Operators.Rows.Find(tvOList.SelectedNode.Text);
               if (c != null)
               {
                   ApplyRow(c);
               }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Runs the same lookup and ApplyRow call as OnApplyClicked, using an early return instead.
        /// </summary>
        private void OnOkClicked(object a, EventArgs b)
        {
            DataRow c;
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            c = (DataRow)operatorsDS1.Operators.Rows.Find(tvOList.SelectedNode.Text);
            if (c != null)
            {
                ApplyRow(c);
            }
        }

        /// <summary>
        /// When allowRadio is unchecked, both password columns are blanked and the text boxes are
        /// ignored. Otherwise nameTextBox goes to password and valueTextBox goes to OutPassword.
        /// </summary>
        private void ApplyRow(DataRow a)
        {
            if (!allowRadio.Checked)
            {
                // Only non-empty values are overwritten, so an already empty column is left
                // unwritten.
                if (a["password"] != null && !string.IsNullOrEmpty(a["password"].ToString()))
                {
                    a["password"] = "";
                }
                if (a["OutPassword"] != null && !string.IsNullOrEmpty(a["OutPassword"].ToString()))
                {
                    a["OutPassword"] = "";
                }
                return;
            }
            // Each column is written only when the box text differs from the stored text, so an
            // equal value is not assigned again.
            if (string.Compare(a["password"].ToString(), nameTextBox.Text) != 0)
            {
                a["password"] = nameTextBox.Text;
            }
            if (string.Compare(a["OutPassword"].ToString(), valueTextBox.Text) != 0)
            {
                a["OutPassword"] = valueTextBox.Text;
            }
        }

        private void OnTabSelecting(object a, TabControlCancelEventArgs b)
        {
            if (vu9cRNKSIGO.SelectedIndex != 0)
            {
                return;
            }
            // If ReadIsAdmin returns false for the value from yuFsAhmeB2S1JFlYmZrC, a message is
            // shown and the tab switch is blocked.
            if (!ReadIsAdmin(yuFsAhmeB2S1JFlYmZrC()))
            {
                ShowMessage("确认操作成功");
                b.Cancel = true;
                return;
            }
            if (tvOList.SelectedNode == null)
            {
                b.Cancel = true;
                return;
            }

            // The node's Tag is cast to string for the dialog. A Tag of another type would throw
            // InvalidCastException here.
            MKP_frmPermission n = new MKP_frmPermission(this, PqCcpulT85q, parameterTable, operatorsDS1, (string)tvOList.SelectedNode.Tag);
            n.Text = eSsrMlmkrsuyev9Twdb0();
            if (n.ShowDialog(this) == DialogResult.OK)
            {
                // hasChanges takes the dialog's RolesChanged, and parameterTable is replaced only
                // when that is true.
                hasChanges = n.RolesChanged;
                if (hasChanges)
                {
                    parameterTable = n.PurviewList;
                }
                foreach (TreeNode h in tvOList.Nodes)
                {
                    DataRow y = (DataRow)operatorsDS1.Operators.Rows.Find(h.Text);
                    // Bit value 2 of Purview picks the icon. For example, Purview 6 (binary 110)
                    // has the bit set and gets image 0 plus the GetSelectedOperators tooltip.
                    // Purview 5 (binary 101) gets image 1 and an empty tooltip.
                    bool f = (Convert.ToInt64(y["Purview"]) & 2L) != 0L;
                    h.ImageIndex = (f) ? 0 : 1;
                    h.SelectedImageIndex = (f) ? 0 : 1;
                    h.ToolTipText = (f) ? GetSelectedOperators() : "";
                }
            }
            // Cancelled after the dialog as well, so the tab selection stays where it was.
            b.Cancel = true;
        }

        /// <summary>
        /// nameRadio drives valueTextBox and the apply control. When it is unchecked, the box and
        /// the row's OutPassword are cleared. The box is then reloaded from the row, or left empty.
        /// </summary>
        private void OnValueChanged(object a, EventArgs b)
        {
            DataRow c;
            bool d;
            valueTextBox.Enabled = d = nameRadio.Checked;
            SetApplyEnabled(d);
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            c = (DataRow)operatorsDS1.Operators.Rows.Find(tvOList.SelectedNode.Text);
            if (!valueTextBox.Enabled)
            {
                valueTextBox.Text = "";
                if (c == null)
                {
                    return;
                }
                if (c["OutPassword"] != null && !string.IsNullOrEmpty(c["OutPassword"].ToString()))
                {
                    c["OutPassword"] = "";
                }
            }
            if (c == null)
            {
                return;
            }
            valueTextBox.Text = (nameRadio.Checked) ? c["OutPassword"].ToString() : "";
            if (!nameRadio.Checked || vu9cRNKSIGO.SelectedTab != operatorTab)
            {
                return;
            }
            // Warns only when nameRadio is checked, operatorTab is current, and the loaded
            // OutPassword is blank or whitespace.
            if (string.IsNullOrEmpty(valueTextBox.Text.Trim()))
            {
                MessageBox.Show(Hd2VlHmk4c6J9XAgu2LD(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mirrors OnValueChanged for idRadio, nameTextBox and the password column.
        /// </summary>
        private void RefreshDetails(object a, EventArgs b)
        {
            DataRow c;

            nameTextBox.Enabled = idRadio.Checked;
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            c = (DataRow)operatorsDS1.Operators.Rows.Find(tvOList.SelectedNode.Text);
            if (!nameTextBox.Enabled)
            {
                nameTextBox.Text = "";
                if (c == null)
                {
                    return;
                }
                if (c["password"] != null && !string.IsNullOrEmpty(c["password"].ToString()))
                {
                    c["password"] = "";
                }
            }
            if (c == null)
            {
                return;
            }

            nameTextBox.Text = (idRadio.Checked) ? c["password"].ToString() : "";
            if (!idRadio.Checked || vu9cRNKSIGO.SelectedTab != operatorTab)
            {
                return;
            }
            if (string.IsNullOrEmpty(nameTextBox.Text.Trim()))
            {
                MessageBox.Show(Hd2VlHmk4c6J9XAgu2LD(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OnHelpRequested(object a, EventArgs b)
        {
        }

        private void OnLayoutChanged(object a, EventArgs b)
        {
        }

        private void OnResized(object a, EventArgs b)
        {
        }

        /// <summary>
        /// allowRadio enables or disables all of the credential controls together.
        /// </summary>
        private void OnSaveClicked(object a, EventArgs b)
        {
            DataRow c;
            bool d = allowRadio.Checked;
            valueTextBox.Enabled = d;
            SetApplyEnabled(d);
            captionLabel.Enabled = d;
            hintLabel.Enabled = d;
            nameTextBox.Enabled = d;
            // When it is checked this only validates and changes no row. On operatorTab, either
            // box being blank or whitespace triggers the warning.
            if (allowRadio.Checked)
            {
                if (vu9cRNKSIGO.SelectedTab != operatorTab)
                {
                    return;
                }
                if (string.IsNullOrEmpty(nameTextBox.Text.Trim()) || string.IsNullOrEmpty(valueTextBox.Text.Trim()))
                {
                    MessageBox.Show(Hd2VlHmk4c6J9XAgu2LD(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            // When allowRadio is unchecked, both boxes are emptied and the selected row's password
            // columns are blanked, matching ApplyRow's unchecked branch.
            valueTextBox.Text = "";
            nameTextBox.Text = "";
            if (tvOList.SelectedNode == null)
            {
                return;
            }
                c = (DataRow)operatorsDS1.Operators.Rows.Find(tvOList.SelectedNode.Text);
                if (c != null)
                {
                    if (c["password"] != null && !string.IsNullOrEmpty(c["password"].ToString()))
                    {
                        c["password"] = "";
                    }
                    if (c["OutPassword"] != null && !string.IsNullOrEmpty(c["OutPassword"].ToString()))
                    {
                        c["OutPassword"] = "";
                    }
                }
        }
        #endregion
    }
}
