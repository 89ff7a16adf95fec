/*
 * Keeps a per-operator list of codes, stored in one column of the operator row, in step with two
 * checked lists on the form. Each handler first looks up the operators-table row whose name
 * matches the selected node in tvOList, and returns quietly when there is no selection or no
 * matching row. The list is a single string in which each code is followed by the separator and
 * the whole string also starts with it, so every code is wrapped on both sides.
 * operatorCheckedList is enabled only while checkedListBox3 is disabled. Every handler swallows
 * all exceptions, so a failure part-way leaves the row as it was at that point.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperatorFrm : Form
    {
        /// <summary>
        /// Merges the check state of checkedListBox3 into the row's list column, adding codes that
        /// are newly checked and removing those that were unchecked.
        /// </summary>
        private void SaveOperatorSelection(object sender, EventArgs e)
        {
            try
            {
                if (tvOList.SelectedNode == null)
                {
                    return;
                }
                DataRow dataRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
                if (dataRow == null)
                {
                    return;
                }
                string separator = (string)GetString(40784);
                string text = dataRow[(string)GetString(164288)].ToString();
                // An empty column starts as a lone separator, so the first appended code ends up
                // wrapped on both sides like the rest.
                if (string.IsNullOrEmpty(text))
                {
                    text = separator;
                }
                for (int i = 0; i < checkedListBox3.Items.Count; i++)
                {
                    string s = checkedListBox3.Items[i].ToString();
                    // The item's code is its text up to the marker string; an item without the
                    // marker makes Substring throw, and the catch then ends the method before the
                    // column is written.
                    s = s.Substring(0, s.IndexOf((string)GetString(37796)));
                    // Searching for the separator-wrapped code keeps a short code from matching
                    // inside a longer one.
                    string key = separator + s + separator;
                    if (checkedListBox3.GetItemChecked(i))
                    {
                        if (text.IndexOf(key) == -1)
                        {
                            // Writing S for the separator, checking B against "SAS" finds no "SBS"
                            // and yields "SASBS".
                            text = text + s + separator;
                        }
                    }
                    else if (text.IndexOf(key) != -1)
                    {
                        // Unchecking A in "SASBS" replaces "SAS" with one S, giving "SBS", so the
                        // shared separator is kept.
                        text = text.Replace(key, separator);
                    }
                }
                dataRow[(string)GetString(164288)] = text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only when allOperatorsRadio is checked, lists every related operator code as checked and
        /// stores all of them as the row's list.
        /// </summary>
        private void RefreshOperatorList(object sender, EventArgs e)
        {
            try
            {
                operatorCheckedList.Enabled = !checkedListBox3.Enabled;
                if (tvOList.SelectedNode == null)
                {
                    return;
                }
                if (!allOperatorsRadio.Checked)
                {
                    return;
                }
                DataRow dataRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
                if (dataRow == null)
                {
                    return;
                }
                string separator = (string)GetString(40784);
                string codeColumn = (string)GetString(29158);
                operatorCheckedList.Items.Clear();
                // Related rows are chosen by a filter built around this row's code value, counting
                // only current rows.
                DataRow[] array = ((DataTable)GetOperatorsTable(operatorsDS1)).Select((string)GetString(179690) + dataRow[codeColumn] + (string)GetString(64904), "", DataViewRowState.CurrentRows);
                if (array != null && array.Length > 0)
                {
                    foreach (DataRow dataRow2 in array)
                    {
                        operatorCheckedList.Items.Add(dataRow2[codeColumn].ToString(), true);
                    }
                }
                // With no related rows the stored list is just the separator, meaning none are
                // selected.
                string text = separator;
                for (int i = 0; i < operatorCheckedList.Items.Count; i++)
                {
                    operatorCheckedList.SetItemChecked(i, true);
                    text = text + operatorCheckedList.Items[i] + separator;
                }
                string listColumn = (string)GetString(179672);
                // Writing only on a difference leaves the row untouched when the list is already
                // the same.
                if (dataRow[listColumn].ToString() != text)
                {
                    dataRow[listColumn] = text;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the row's list to a lone separator and shows the related codes, all unchecked.
        /// </summary>
        private void CheckOperatorsForNode(object sender, EventArgs e)
        {
            try
            {
                operatorCheckedList.Enabled = !checkedListBox3.Enabled;
                if (tvOList.SelectedNode == null)
                {
                    return;
                }
                DataRow dataRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
                if (dataRow == null)
                {
                    return;
                }
                dataRow[(string)GetString(179672)] = (string)GetString(40784);
                operatorCheckedList.Items.Clear();
                string codeColumn = (string)GetString(29158);
                DataRow[] array = ((DataTable)GetOperatorsTable(operatorsDS1)).Select((string)GetString(179690) + dataRow[codeColumn] + (string)GetString(64904), "", DataViewRowState.CurrentRows);
                if (array == null || array.Length <= 0)
                {
                    return;
                }
                foreach (DataRow dataRow2 in array)
                {
                    string text = dataRow2[codeColumn].ToString();
                    operatorCheckedList.Items.Add(text, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the row's list from one query and then shows the related codes, checking those
        /// that are in that list.
        /// </summary>
        private void LoadOperatorItems(object sender, EventArgs e)
        {
            try
            {
                operatorCheckedList.Enabled = !checkedListBox3.Enabled;
                if (tvOList.SelectedNode == null)
                {
                    return;
                }
                DataRow dataRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), tvOList.SelectedNode.Text);
                if (dataRow == null)
                {
                    return;
                }
                string separator = (string)GetString(40784);
                string codeColumn = (string)GetString(29158);
                string text = separator;
                // This filter adds the value of a further column of the row to the one used below,
                // so the codes it returns become the stored list.
                DataRow[] array = ((DataTable)GetOperatorsTable(operatorsDS1)).Select((string)GetString(179690) + dataRow[codeColumn] + (string)GetString(180640) + dataRow[(string)GetString(179654)].ToString(), "", DataViewRowState.CurrentRows);
                if (array != null && array.Length > 0)
                {
                    foreach (DataRow dataRow2 in array)
                    {
                        text = text + dataRow2[codeColumn] + separator;
                    }
                }
                string listColumn = (string)GetString(179672);
                if (dataRow[listColumn].ToString() != text)
                {
                    dataRow[listColumn] = text;
                }
                operatorCheckedList.Items.Clear();
                DataRow[] array2 = ((DataTable)GetOperatorsTable(operatorsDS1)).Select((string)GetString(179690) + dataRow[codeColumn] + (string)GetString(64904), "", DataViewRowState.CurrentRows);
                if (array2 == null || array2.Length <= 0)
                {
                    return;
                }
                foreach (DataRow dataRow3 in array2)
                {
                    string code = dataRow3[codeColumn].ToString();
                    // Membership uses the wrapped code, so code 1 is not found in "S12S" because
                    // "S1S" does not occur there.
                    if (text.IndexOf(separator + code + separator) == -1)
                    {
                        operatorCheckedList.Items.Add(code, false);
                    }
                    else
                    {
                        operatorCheckedList.Items.Add(code, true);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
