/*
 * Event handlers that rename or delete the operator selected in the tvOList tree, working on the
 * rows of operatorsDS1.Operator. Both look up the selected node's text with FindOperatorByName and
 * stop quietly when nothing is selected or no row matches. They ask for extra confirmation when
 * the name appears in GetCurrentOperators, then rewrite every row's list column so it stays in
 * step with the renamed or removed name. The tree nodes are keyed by operator name, so a rename
 * updates the node's Name as well as its Text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_SetOperator : Form
    {
        /// <summary>
        /// Shows OperatorEdit again and again until the user cancels, keeps the name, or enters a
        /// name no other row uses; only then are the list columns, bindNames, the tree node and the
        /// password written.
        /// </summary>
        private void EditOperator(object sender, EventArgs e)
        {
            if (tvOList.SelectedNode == null)
            {
                return;
            }

            DataRow operatorRow = (DataRow)FindOperatorByName(operatorsDS1.Operator, tvOList.SelectedNode.Text);
            if (operatorRow == null)
            {
                return;
            }

            string nameColumn = (string)DecryptString(29158);
            OperatorEdit editForm;
            bool nameChanged;

            // A new dialog is built on each pass because a shown modal form is not reused, and
            // each pass starts from the stored name rather than the rejected entry.
            while (true)
            {
                editForm = new OperatorEdit();
                if (!string.IsNullOrEmpty((string)GetEditFormTitle()))
                {
                    editForm.Text = (string)GetEditFormTitle();
                }
                editForm.textBox1.Text = ((string)FormatOperatorName(operatorRow[nameColumn].ToString())).Replace((string)DecryptString(62676), "");

                if (editForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                nameChanged = operatorRow[nameColumn].ToString() != editForm.textBox1.Text;
                if (!nameChanged)
                {
                    break;
                }

                // Compute runs the aggregate over rows that match a filter built around the typed
                // name, so a positive count means another row already has that name and the loop
                // shows a message and asks again.
                int count = Convert.ToInt32(operatorsDS1.Operator.Compute((string)DecryptString(179996), DecryptString(117562) + editForm.textBox1.Text + DecryptString(64904)));
                if (count <= 0)
                {
                    break;
                }

                MessageBox.Show(this, (string)GetNameExistsMessage());
            }

            if (nameChanged)
            {
                // Renaming a name found in the current-operators string needs a Yes; the default
                // button is No, and declining leaves the table untouched.
                if (((string)GetCurrentOperators()).IndexOf(operatorRow[nameColumn].ToString()) > 0)
                {
                    string caption = (string)GetEditCaption();
                    string message = ((string)GetCurrentOperatorMessage()).Replace((string)DecryptString(36730), operatorRow[nameColumn].ToString());
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult dialogResult = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (dialogResult != DialogResult.Yes)
                    {
                        return;
                    }
                }

                DataRow[] rows = operatorsDS1.Operator.Select("", "", DataViewRowState.CurrentRows);
                if (rows != null && rows.Length > 0)
                {
                    string listColumn = (string)DecryptString(179672);
                    string separator = (string)DecryptString(40784);
                    foreach (DataRow row in rows)
                    {
                        if (row[listColumn].Equals(DBNull.Value) || row[listColumn].ToString() == null)
                        {
                            continue;
                        }

                        // Only a whole name wrapped in separators is replaced: with old name Ann,
                        // new name Bea and separator s, the value sAnnsBobs becomes sBeasBobs,
                        // while sAnnas is left alone.
                        string replaced = row[listColumn].ToString().Replace(separator + operatorRow[nameColumn] + separator, separator + editForm.textBox1.Text + separator);
                        if (row[listColumn].ToString() != replaced)
                        {
                            row[listColumn] = replaced;
                        }
                    }
                }

                if (operatorRow[nameColumn].ToString() != editForm.textBox1.Text)
                {
                    // bindNames records the previous name mapped to the new one; renaming Ann to
                    // Bea and then Bea to Cy gives two entries, Ann to Bea and Bea to Cy, rather
                    // than one chained entry.
                    if (!bindNames.ContainsKey(operatorRow[nameColumn].ToString()))
                    {
                        bindNames.Add(operatorRow[nameColumn].ToString(), editForm.textBox1.Text);
                    }
                    else
                    {
                        bindNames[operatorRow[nameColumn].ToString()] = editForm.textBox1.Text;
                    }
                    operatorRow[nameColumn] = editForm.textBox1.Text;
                }

                // Node Name must follow the row because DeleteOperator later removes nodes by key
                // using the stored name.
                tvOList.SelectedNode.Name = editForm.textBox1.Text;
                tvOList.SelectedNode.Text = editForm.textBox1.Text;
                ApplyOperatorChanges();
            }

            // This is reached after any accepted dialog, including one with no rename, and the
            // encoded text is written only when it differs from the stored value.
            string passwordColumn = (string)DecryptString(180022);
            string encoded = (string)EncodeText(editForm.textBox2.Text, PublicData.siteid);
            if (operatorRow[passwordColumn].ToString() != encoded)
            {
                operatorRow[passwordColumn] = encoded;
            }
        }

        /// <summary>
        /// Deletion is refused unless at least one row matching the operator's name has bit 2 set
        /// in its flag column, and it then needs one or two Yes answers before anything changes.
        /// </summary>
        private void DeleteOperator(object sender, EventArgs e)
        {
            if (tvOList.SelectedNode == null)
            {
                return;
            }

            DataRow operatorRow = (DataRow)FindOperatorByName(operatorsDS1.Operator, tvOList.SelectedNode.Text);
            if (operatorRow == null)
            {
                return;
            }

            string nameColumn = (string)DecryptString(29158);
            int deletableCount = 0;
            DataRow[] sameRows = operatorsDS1.Operator.Select(DecryptString(179690) + operatorRow[nameColumn] + DecryptString(64904), "", DataViewRowState.CurrentRows);
            foreach (DataRow row in sameRows)
            {
                // Bit 2 alone decides: a flag value of 3 or 6 counts as deletable, while 1 or 4
                // does not.
                if ((Convert.ToInt64(row[(string)DecryptString(179654)]) & 2L) != 0L)
                {
                    deletableCount++;
                }
            }

            if (deletableCount == 0)
            {
                MessageBox.Show((string)GetDeleteDeniedMessage());
                return;
            }

            string caption = (string)GetDeleteCaption();
            string message = (string)GetDeleteConfirmMessage();
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult dialogResult = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            if (((string)GetCurrentOperators()).IndexOf(operatorRow[nameColumn].ToString()) > 0)
            {
                message = ((string)GetCurrentOperatorMessage()).Replace((string)DecryptString(36730), operatorRow[nameColumn].ToString());
                buttons = MessageBoxButtons.YesNo;
                dialogResult = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }
            }

            DataRow[] rows = operatorsDS1.Operator.Select("", "", DataViewRowState.CurrentRows);
            if (rows != null && rows.Length > 0)
            {
                string listColumn = (string)DecryptString(179672);
                string separator = (string)DecryptString(40784);
                foreach (DataRow row in rows)
                {
                    if (row[listColumn].Equals(DBNull.Value) || row[listColumn].ToString() == null)
                    {
                        continue;
                    }

                    // Replacing the wrapped name with a single separator drops it from the list:
                    // with separator s, sAnnsBobs becomes sBobs.
                    string replaced = row[listColumn].ToString().Replace(separator + operatorRow[nameColumn] + separator, separator);
                    if (row[listColumn].ToString() != replaced)
                    {
                        row[listColumn] = replaced;
                    }
                }
            }

            // The node is removed and the name read before Delete, because a deleted row's current
            // values can no longer be read.
            tvOList.Nodes.RemoveByKey(operatorRow[nameColumn].ToString());
            operatorRow.Delete();

            if (tvOList.Nodes.Count <= 0)
            {
                tvOList.SelectedNode = null;
                return;
            }

            // After a deletion the first remaining node becomes selected and is painted with the
            // highlight colours; with no nodes left, the selection is cleared instead.
            tvOList.SelectedNode = tvOList.Nodes[0];
            if (tvOList.SelectedNode == null)
            {
                return;
            }
            tvOList.SelectedNode.ForeColor = GetWhiteColor();
            tvOList.SelectedNode.BackColor = GetHighlightColor();
        }
    }
}
