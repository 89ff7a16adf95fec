/*
 * Two toolbar handlers that edit or delete the operator row behind the selected tree node in the
 * operatorsDS1 Operator table. Both look the row up by the node's Tag. Both warn when OperatorDB
 * reports records for the old value, and both rewrite that value inside one column of every
 * current row. Editing keeps xFY6UiXu033 mapping the value first loaded into the dialog to the
 * entered text, and renames the tree node to match.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperator1 : Form
    {
        private void tssaddOperatorID_Click(object sender, EventArgs e)
        {
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            DataRow dataRow = operatorsDS1.Operator.Rows.Find(tvOList.SelectedNode.Tag);
            if (dataRow == null)
            {
                return;
            }
            // Declared outside the loop so that the last dialog shown, whose text was accepted, is
            // still readable after the loop ends.
            OperatorEdit operatorEdit;
            while (true)
            {
                operatorEdit = new OperatorEdit();
                if (!string.IsNullOrEmpty(Properties.Resources.EditOperatorIdTitle))
                {
                    operatorEdit.Text = Properties.Resources.EditOperatorIdTitle;
                }
                operatorEdit.textBox1.Text = dataRow[Class186.smethod_1(20844)].ToString();
                if (operatorEdit.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // An unchanged value leaves the loop with no duplicate check, since the row would
                // only match itself.
                if (dataRow[Class186.smethod_1(20844)].ToString() == operatorEdit.textBox1.Text)
                {
                    break;
                }
                // The filter is built by joining string pieces around the raw entered text. A
                // positive aggregate result shows the exists message and opens a new dialog. Zero
                // or less accepts the text.
                if (Convert.ToInt32(operatorsDS1.Operator.Compute(Class186.smethod_1(185626), Class186.smethod_1(127448) + operatorEdit.textBox1.Text + Class186.smethod_1(4040))) <= 0)
                {
                    break;
                }
                MessageBox.Show(this, Properties.Resources.OperatorIdExists);
            }
            string tag = dataRow[Class186.smethod_1(20844)].ToString();
            if (tag != operatorEdit.textBox1.Text)
            {
                if (OperatorDB.GetRecordCount(PublicData.connectBIDB3, tag) > 0)
                {
                    string str = Properties.Resources.OperatorInUseFormat.Replace(Class186.smethod_1(25746), tag);
                    if (MessageBox.Show(this, str, Properties.Resources.EditOperatorIdCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // CurrentRows leaves out rows already marked deleted, so their values are not
                // rewritten.
                DataRow[] dataRows = operatorsDS1.Operator.Select(null, null, DataViewRowState.CurrentRows);
                for (int i = 0; i < dataRows.Length; i++)
                {
                    DataRow rows = dataRows[i];
                    if (rows[Class186.smethod_1(100034)].Equals(DBNull.Value))
                    {
                        continue;
                    }
                    // Both values are wrapped in the same separator string, so a match happens
                    // only where the old value sits between two separators, not inside a longer
                    // value.
                    string str1 = rows[Class186.smethod_1(100034)].ToString().Replace(Class186.smethod_1(26760) + dataRow[Class186.smethod_1(20844)] + Class186.smethod_1(26760), Class186.smethod_1(26760) + operatorEdit.textBox1.Text + Class186.smethod_1(26760));
                    if (rows[Class186.smethod_1(100034)].ToString() != str1)
                    {
                        rows[Class186.smethod_1(100034)] = str1;
                    }
                }
                // The key is the value before this edit, so a second rename of the same row
                // overwrites the target stored by the first rename.
                if (!xFY6UiXu033.ContainsKey(tag))
                {
                    xFY6UiXu033.Add(tag, operatorEdit.textBox1.Text);
                }
                else
                {
                    xFY6UiXu033[tag] = operatorEdit.textBox1.Text;
                }
                // The row and the node's Tag are updated together. Later Rows.Find calls on this
                // node depend on both holding the same value.
                dataRow[Class186.smethod_1(20844)] = operatorEdit.textBox1.Text;
                tvOList.SelectedNode.Text = operatorEdit.textBox1.Text;
                tvOList.SelectedNode.Tag = operatorEdit.textBox1.Text;
                UISet();
            }
            // This runs even when the value was unchanged, because it reads the second dialog
            // field of the accepted dialog and appends the site id.
            string siteID = operatorEdit.textBox2.Text + PublicData.siteid;
            if (dataRow[Class186.smethod_1(185652)].ToString() != siteID)
            {
                dataRow[Class186.smethod_1(185652)] = siteID;
            }
        }

        private void tssDel_Click(object sender, EventArgs e)
        {
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            DataRow dataRow = operatorsDS1.Operator.Rows.Find(tvOList.SelectedNode.Tag);
            if (dataRow == null)
            {
                return;
            }
            int num = 0;
            // The filter is built around the selected row's value. Each returned row whose flag
            // column has bit value 2 set is counted; for example, 3 & 2 = 2 counts, 5 & 2 = 0 does
            // not.
            DataRow[] dataRows = operatorsDS1.Operator.Select(Class186.smethod_1(185328) + dataRow[Class186.smethod_1(20844)] + Class186.smethod_1(4040), null, DataViewRowState.CurrentRows);
            for (int i = 0; i < dataRows.Length; i++)
            {
                if ((Convert.ToInt64(dataRows[i][Class186.smethod_1(185310)]) & 2L) != 0L)
                {
                    num++;
                }
            }
            // If no matching row has that bit, deletion is refused before any confirmation is
            // shown.
            if (num == 0)
            {
                MessageBox.Show(Properties.Resources.NoOtherAdministrator);
                return;
            }
            string caption = Properties.Resources.DeleteOperatorCaption;
            string str = Properties.Resources.DeleteOperatorConfirm;
            if (MessageBox.Show(this, str, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            if (OperatorDB.GetRecordCount(PublicData.connectBIDB3, dataRow[Class186.smethod_1(20844)].ToString()) > 0)
            {
                str = Properties.Resources.OperatorInUseFormat.Replace(Class186.smethod_1(25746), dataRow[Class186.smethod_1(20844)].ToString());
                if (MessageBox.Show(this, str, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }
            DataRow[] dataRows1 = operatorsDS1.Operator.Select(null, null, DataViewRowState.CurrentRows);
            for (int j = 0; j < dataRows1.Length; j++)
            {
                DataRow rows = dataRows1[j];
                if (rows[Class186.smethod_1(100034)].Equals(DBNull.Value))
                {
                    continue;
                }
                // The wrapped value is replaced by a single separator, so the entries on either
                // side of it stay separated.
                string str1 = rows[Class186.smethod_1(100034)].ToString().Replace(Class186.smethod_1(26760) + dataRow[Class186.smethod_1(20844)] + Class186.smethod_1(26760), Class186.smethod_1(26760));
                if (rows[Class186.smethod_1(100034)].ToString() != str1)
                {
                    rows[Class186.smethod_1(100034)] = str1;
                }
            }
            // RemoveByKey matches a node's Name. The node is removed while the row still holds its
            // value, just before Delete marks the row deleted.
            tvOList.Nodes.RemoveByKey(dataRow[Class186.smethod_1(20844)].ToString());
            dataRow.Delete();
            if (tvOList.Nodes.Count <= 0)
            {
                tvOList.SelectedNode = null;
                return;
            }
            // After the delete, the first node is selected and painted in the system highlight
            // colors, so a node still looks selected.
            tvOList.SelectedNode = tvOList.Nodes[0];
            if (tvOList.SelectedNode != null)
            {
                tvOList.SelectedNode.BackColor = SystemColors.Highlight;
                tvOList.SelectedNode.ForeColor = SystemColors.HighlightText;
            }
        }
    }
}
