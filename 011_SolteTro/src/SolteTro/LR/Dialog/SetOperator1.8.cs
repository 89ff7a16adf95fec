/*
 * Keeps two text fields of the selected operator's data row in step with a set of check boxes, and
 * opens a permissions dialog in place of one tab. The tree tvOList picks a row of operatorsDS1's
 * first table by node index, so node order must match row order. The check-box handlers enable or
 * disable Bku6KAfEj9s and Gqg6KbX5qap, load them from columns 28 and 29, or clear both the box and
 * the column. ApplyToRow writes the boxes back to the row. After an OK result, OnTabSelecting
 * redraws every top-level node's icon from column 530.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR.Lib;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class SetOperator1 : Form
    {
        /// <summary>
        /// r3c6KOUlC72 switches both fields at once. Its state enables Bku6KAfEj9s, Gqg6KbX5qap,
        /// i4R6KwvI56S and Hrr6KllkNHq, and is also passed to p8L6URgaDpo. Unchecking empties both
        /// boxes and blanks columns 29 and 28 of the selected row. Checking only warns, using the
        /// form's Tag text, when either box is blank and G016KFuGW7i is the open tab.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBothOptionCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.r3c6KOUlC72.Checked;
            this.Bku6KAfEj9s.Enabled = enabled;
            this.p8L6URgaDpo(enabled);
            this.i4R6KwvI56S.Enabled = enabled;
            this.Hrr6KllkNHq.Enabled = enabled;
            this.Gqg6KbX5qap.Enabled = enabled;

            if (!this.r3c6KOUlC72.Checked)
            {
                this.Bku6KAfEj9s.Text = "";
                this.Gqg6KbX5qap.Text = "";
                if (this.tvOList.SelectedNode == null)
                {
                    return;
                }
                DataRow dataRow = this.operatorsDS1.Tables[0].Rows[this.tvOList.SelectedNode.Index];
                if (dataRow == null)
                {
                    return;
                }
                // A DBNull column prints as an empty string, so it is left as DBNull; only a
                // column holding text is overwritten with an empty string.
                if (dataRow[29] != null && !string.IsNullOrEmpty(dataRow[29].ToString()))
                {
                    dataRow[29] = "";
                }
                if (dataRow[28] != null && !string.IsNullOrEmpty(dataRow[28].ToString()))
                {
                    dataRow[28] = "";
                }
                return;
            }

            if (this.SLy6K6nv3hn.SelectedTab != this.G016KFuGW7i)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.Gqg6KbX5qap.Text.Trim()) || string.IsNullOrEmpty(this.Bku6KAfEj9s.Text.Trim()))
            {
                MessageBox.Show(this.Tag.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Mirrors gSu6KsjTMBa into Gqg6KbX5qap and column 29. When it is unchecked, column 29 is
        /// blanked before the box is reloaded, so the box ends up empty. When it is checked, the
        /// box shows the row's stored value, and a blank value triggers the Tag warning on the
        /// G016KFuGW7i tab.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondOptionCheckedChanged(object sender, EventArgs e)
        {
            this.Gqg6KbX5qap.Enabled = this.gSu6KsjTMBa.Checked;
            if (this.tvOList.SelectedNode == null)
            {
                return;
            }
            // The row is looked up by the node's position, which assumes node i of tvOList shows
            // row i of the table.
            DataRow dataRow = this.operatorsDS1.Tables[0].Rows[this.tvOList.SelectedNode.Index];

            if (!this.Gqg6KbX5qap.Enabled)
            {
                this.Gqg6KbX5qap.Text = "";
                if (dataRow == null)
                {
                    return;
                }
                if (dataRow[29] != null && !string.IsNullOrEmpty(dataRow[29].ToString()))
                {
                    dataRow[29] = "";
                }
            }

            if (dataRow == null)
            {
                return;
            }
            // Example: with gSu6KsjTMBa checked and column 29 holding "X", the box shows "X" and
            // no warning appears; with column 29 empty, the warning shows.
            this.Gqg6KbX5qap.Text = this.gSu6KsjTMBa.Checked ? dataRow[29].ToString() : "";
            if (!this.gSu6KsjTMBa.Checked || this.SLy6K6nv3hn.SelectedTab != this.G016KFuGW7i)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.Gqg6KbX5qap.Text.Trim()))
            {
                MessageBox.Show(this.Tag.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Follows the same pattern as the second-option handler, for w656KC6bI0I, Bku6KAfEj9s and
        /// column 28, with p8L6URgaDpo also receiving the checked state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstOptionCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.w656KC6bI0I.Checked;
            this.Bku6KAfEj9s.Enabled = enabled;
            this.p8L6URgaDpo(enabled);
            if (this.tvOList.SelectedNode == null)
            {
                return;
            }
            DataRow dataRow = this.operatorsDS1.Tables[0].Rows[this.tvOList.SelectedNode.Index];

            if (!this.Bku6KAfEj9s.Enabled)
            {
                this.Bku6KAfEj9s.Text = "";
                if (dataRow == null)
                {
                    return;
                }
                if (dataRow[28] != null && !string.IsNullOrEmpty(dataRow[28].ToString()))
                {
                    dataRow[28] = "";
                }
            }

            if (dataRow == null)
            {
                return;
            }
            this.Bku6KAfEj9s.Text = this.w656KC6bI0I.Checked ? dataRow[28].ToString() : "";
            if (!this.w656KC6bI0I.Checked || this.SLy6K6nv3hn.SelectedTab != this.G016KFuGW7i)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.Bku6KAfEj9s.Text.Trim()))
            {
                MessageBox.Show(this.Tag.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Pushes the box contents into the selected row through ApplyToRow; with no selected node
        /// nothing is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnApplyClick(object sender, EventArgs e)
        {
            if (this.tvOList.SelectedNode == null)
            {
                return;
            }
            DataRow dataRow = this.operatorsDS1.Tables[0].Rows[this.tvOList.SelectedNode.Index];
            if (dataRow != null)
            {
                this.ApplyToRow(dataRow);
            }
        }

        /// <summary>
        /// When r3c6KOUlC72 is checked, each box is copied into its column only if the stored text
        /// differs, so a column whose value already matches is not assigned. Otherwise both columns
        /// are blanked, skipping any that are already empty or DBNull.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyToRow(DataRow row)
        {
            if (this.r3c6KOUlC72.Checked)
            {
                // The comparison uses the column's string form, so a DBNull column compares as
                // empty, and an empty box leaves it as DBNull.
                if (string.Compare(row[29].ToString(), this.Gqg6KbX5qap.Text) != 0)
                {
                    row[29] = this.Gqg6KbX5qap.Text;
                }
                if (string.Compare(row[28].ToString(), this.Bku6KAfEj9s.Text) != 0)
                {
                    row[28] = this.Bku6KAfEj9s.Text;
                }
                return;
            }

            if (row[29] != null && !string.IsNullOrEmpty(row[29].ToString()))
            {
                row[29] = "";
            }
            if (row[28] != null && !string.IsNullOrEmpty(row[28].ToString()))
            {
                row[28] = "";
            }
        }

        /// <summary>
        /// Performs the same write-back as OnApplyClick for whichever event it is wired to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnValueCommitted(object sender, EventArgs e)
        {
            if (this.tvOList.SelectedNode == null)
            {
                return;
            }
            DataRow dataRow = this.operatorsDS1.Tables[0].Rows[this.tvOList.SelectedNode.Index];
            if (dataRow != null)
            {
                this.ApplyToRow(dataRow);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NoOpHandler1(object sender, EventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NoOpHandler2(object sender, EventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NoOpHandler3(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts only while SLy6K6nv3hn's SelectedIndex is 0, and on that path the switch is always
        /// cancelled. Without a selected node nothing else happens; with one, the permission dialog
        /// opens instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            if (this.SLy6K6nv3hn.SelectedIndex != 0)
            {
                return;
            }
            if (this.tvOList.SelectedNode == null)
            {
                e.Cancel = true;
                return;
            }

            // The dialog receives this form, Hpv6Uvjt5NH and the current Oa86UrSTxkY. On OK, the
            // roles-changed flag is stored in BMT6UoWB7Q0, and the list is replaced only when that
            // flag is true.
            frmPermission permission = new frmPermission(this, this.Hpv6Uvjt5NH, this.Oa86UrSTxkY);
            permission.Text = "Permissions";
            if (permission.ShowDialog(this) == DialogResult.OK)
            {
                this.BMT6UoWB7Q0 = permission.RolesChanged;
                if (this.BMT6UoWB7Q0)
                {
                    this.Oa86UrSTxkY = permission.PurviewList;
                }
                // Only top-level nodes are visited. Bit value 2 of column 530 picks the icon: 6 &
                // 2 = 2 gives image 0 and the "Special permissions" tooltip, while 5 & 2 = 0 gives
                // image 1 and no tooltip.
                foreach (TreeNode node in this.tvOList.Nodes)
                {
                    DataRow dataRow = this.operatorsDS1.Tables[0].Rows[node.Index];
                    bool flag = (Convert.ToInt64(dataRow[530]) & 2L) != 0L;
                    node.ImageIndex = flag ? 0 : 1;
                    node.SelectedImageIndex = flag ? 0 : 1;
                    node.ToolTipText = flag ? "Special permissions" : "";
                }
            }
            // Cancelling even after OK keeps the current tab selected.
            e.Cancel = true;
        }
    }
}
