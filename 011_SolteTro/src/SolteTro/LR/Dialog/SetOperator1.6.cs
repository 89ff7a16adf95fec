/*
 * Manages the operators behind a checked list, reading and writing the Operators and OList tables
 * of operatorsDS1. Adding, editing and deleting update an Operators row, then patch the matching
 * list item in place rather than rebuilding the list, and call vBY6drQAqYM. FillOperatorList
 * builds the list for the tree node selected in tvOList: one fixed first entry, then the operators
 * whose kind matches f0m6KyW5Vsu. Items are checked when their key appears in that OList row's
 * delimited member string. UpdateButtonState runs after each change to the item count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetOperator1 : System.Windows.Forms.Form
    {
        private void OnNewOperator(object sender, EventArgs e)
        {
            ServerKindEdit dialog;
            DataRow dataRow;
            bool f;
            // Each retry creates a fresh dialog with the kind reset to f0m6KyW5Vsu, so a rejected
            // entry has to be typed again.
            while (true)
            {
                dialog = new ServerKindEdit();
                dialog.comboBox1.SelectedValue = this.f0m6KyW5Vsu.SelectedValue;
                f = dialog.ShowDialog(this) != DialogResult.OK;
                if (f)
                {
                    return;
                }
                // Counts existing operators with the same name and kind. Single quotes are doubled
                // because the name is embedded in a DataTable filter expression, so a name like
                // O'Neil becomes O''Neil instead of ending the literal early.
                if (Convert.ToInt32(this.operatorsDS1.Operators.Compute((string)H9IWXJbssbnv5VUrVxQw(185626), string.Concat(new string[] { (string)H9IWXJbssbnv5VUrVxQw(127448), dialog.textBox1.Text.Replace("'", "''"), (string)H9IWXJbssbnv5VUrVxQw(185690), dialog.comboBox1.SelectedValue.ToString(), (string)H9IWXJbssbnv5VUrVxQw(4040) }))) > 0)
                {
                    f = false;
                }
                else
                {
                    // Besides duplicates, a name equal to the pwbZVibLaWyAhnulaIdY value is
                    // refused, since the fixed first list entry is built from that value.
                    f = dialog.textBox1.Text != (string)pwbZVibLaWyAhnulaIdY();
                }
                if (f)
                {
                    break;
                }
                MessageBox.Show(this, (string)dDQYNabLZ6V8GBKWhpLY());
            }
            dataRow = this.operatorsDS1.Operators.NewRow();
            dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)] = dialog.textBox1.Text;
            dataRow[(string)H9IWXJbssbnv5VUrVxQw(25820)] = dialog.comboBox1.SelectedValue;
            this.operatorsDS1.Operators.Rows.Add(dataRow);
            // The key column (25964) is not assigned here, so the label uses whatever value NewRow
            // already gave it. Add returns the new index, which becomes the selection.
            this.checkedListBox3.SelectedIndex = this.checkedListBox3.Items.Add(string.Concat(dataRow[(string)H9IWXJbssbnv5VUrVxQw(25964)], H9IWXJbssbnv5VUrVxQw(22340), dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)]));
            vBY6drQAqYM();
            this.UpdateButtonState();
        }

        private void OnEditOperator(object sender, EventArgs e)
        {
            string key;
            DataRow dataRow;
            ServerKindEdit dialog;
            bool f;
            if (this.checkedListBox3.SelectedItem == null)
            {
                return;
            }
            key = this.checkedListBox3.SelectedItem.ToString();
            // The key is the text before the separator in the label that FillOperatorList and
            // OnNewOperator build. The item text is expected to contain that separator. Rows.Find
            // looks the key up by the table's primary key.
            key = key.Substring(0, key.IndexOf((string)H9IWXJbssbnv5VUrVxQw(22340)));
            dataRow = this.operatorsDS1.Operators.Rows.Find(key);
            if (dataRow == null)
            {
                return;
            }
            // On every retry the dialog is reloaded from the stored row, not from the rejected
            // input.
            while (true)
            {
                dialog = new ServerKindEdit();
                dialog.textBox1.Text = dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)].ToString();
                dialog.comboBox1.SelectedValue = dataRow[(string)H9IWXJbssbnv5VUrVxQw(25820)].ToString();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The duplicate check runs only when the name changed. Keeping the old name while
                // changing the kind is accepted without a count.
                if (dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)].ToString() != dialog.textBox1.Text
                    && Convert.ToInt32(this.operatorsDS1.Operators.Compute((string)H9IWXJbssbnv5VUrVxQw(185626), string.Concat(new string[] { (string)H9IWXJbssbnv5VUrVxQw(127448), dialog.textBox1.Text.Replace("'", "''"), (string)H9IWXJbssbnv5VUrVxQw(185690), dialog.comboBox1.SelectedValue.ToString(), (string)H9IWXJbssbnv5VUrVxQw(4040) }))) > 0)
                {
                    f = false;
                }
                else
                {
                    f = dialog.textBox1.Text != (string)pwbZVibLaWyAhnulaIdY();
                }
                if (f)
                {
                    break;
                }
                MessageBox.Show(this, (string)dDQYNabLZ6V8GBKWhpLY());
            }
            // Columns are written only when they differ, so an unchanged row is not marked as
            // modified.
            if (dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)].ToString() != dialog.textBox1.Text)
            {
                dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)] = dialog.textBox1.Text;
            }
            if (dataRow[(string)H9IWXJbssbnv5VUrVxQw(25820)].ToString() != dialog.comboBox1.SelectedValue.ToString())
            {
                dataRow[(string)H9IWXJbssbnv5VUrVxQw(25820)] = dialog.comboBox1.SelectedValue;
            }
            this.checkedListBox3.Items[this.checkedListBox3.SelectedIndex] = string.Concat(dataRow[(string)H9IWXJbssbnv5VUrVxQw(25964)], H9IWXJbssbnv5VUrVxQw(22340), dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)]);
            vBY6drQAqYM();
        }

        private void OnChangedChecked(object sender, EventArgs e)
        {
            Button button33 = this.prC6KJt4lDA;
            Button button22 = this.r2X6KHg3JR5;
            // Index 0 is the fixed entry that FillOperatorList inserts first. Both buttons
            // therefore stay disabled for it and when nothing is selected.
            bool f = this.checkedListBox3.SelectedItem != null && this.checkedListBox3.SelectedIndex > 0;
            bool truthy = f;
            button22.Enabled = f;
            button33.Enabled = truthy;
        }

        private void OnDeleteOperator(object sender, EventArgs e)
        {
            string key;
            DataRow operatorRow, listRow;
            string members;
            DataRow[] listRows;
            if (this.checkedListBox3.SelectedItem == null)
            {
                return;
            }
            key = this.checkedListBox3.SelectedItem.ToString();
            key = key.Substring(0, key.IndexOf((string)H9IWXJbssbnv5VUrVxQw(22340)));
            operatorRow = this.operatorsDS1.Operators.Rows.Find(key);
            if (operatorRow == null)
            {
                return;
            }
            // Delete only marks the row, which is why the OList scan below asks for CurrentRows.
            operatorRow.Delete();
            this.checkedListBox3.Items.Remove(this.checkedListBox3.SelectedItem);
            vBY6drQAqYM();
            listRows = this.operatorsDS1.OList.Select("", "", DataViewRowState.CurrentRows);
            for (int i = 0; i < listRows.Length; i++)
            {
                listRow = listRows[i];
                if (listRow[(string)H9IWXJbssbnv5VUrVxQw(71218)].Equals(DBNull.Value))
                {
                    continue;
                }
                // Member strings hold keys each wrapped by the delimiter (26760). Replacing
                // delimiter+key+delimiter with a single delimiter drops the key and keeps its
                // neighbours. With d as the delimiter, dAdBdCd loses B and becomes dAdCd.
                members = listRow[(string)H9IWXJbssbnv5VUrVxQw(71218)].ToString().Replace(string.Concat((string)H9IWXJbssbnv5VUrVxQw(26760), key, (string)H9IWXJbssbnv5VUrVxQw(26760)), (string)H9IWXJbssbnv5VUrVxQw(26760));
                // The row is written only when the replacement removed something, leaving other
                // OList rows unmodified.
                if (listRow[(string)H9IWXJbssbnv5VUrVxQw(71218)].ToString() != members)
                {
                    listRow[(string)H9IWXJbssbnv5VUrVxQw(71218)] = members;
                }
            }
            this.UpdateButtonState();
        }

        private void OnListNodeSelected(object sender, EventArgs e)
        {
            this.FillOperatorList();
        }

        private void FillOperatorList()
        {
            DataRow listRow;
            string members, text;
            int width;
            DataRow[] rows;
            if (this.tvOList.SelectedNode == null)
            {
                return;
            }
            // The buttons are disabled before the lookup, so when no OList row matches the node
            // they stay off and the old items remain in the list.
            this.prC6KJt4lDA.Enabled = this.r2X6KHg3JR5.Enabled = false;
            listRow = this.operatorsDS1.OList.Rows.Find(this.tvOList.SelectedNode.Text);
            if (listRow == null)
            {
                return;
            }
            this.checkedListBox3.Items.Clear();
            members = listRow[(string)H9IWXJbssbnv5VUrVxQw(71218)].ToString();
            text = string.Concat((string)H9IWXJbssbnv5VUrVxQw(178090), (string)pwbZVibLaWyAhnulaIdY());
            // The fixed entry is checked when the member string contains the marker 178098.
            if (members.IndexOf((string)H9IWXJbssbnv5VUrVxQw(178098)) == -1)
            {
                this.checkedListBox3.Items.Add(text, false);
            }
            else
            {
                this.checkedListBox3.Items.Add(text, true);
            }
            // The starting value of 50 is the minimum width. Each label is measured and the widest
            // one wins.
            width = 50;
            using (Graphics graphics = this.CreateGraphics())
            {
                SizeF size = graphics.MeasureString(text, this.checkedListBox3.Font);
                width = Math.Max(Convert.ToInt32(size.Width), width);
                // Only operators whose kind equals the kind selected in f0m6KyW5Vsu are listed.
                rows = this.operatorsDS1.Operators.Select(string.Concat(H9IWXJbssbnv5VUrVxQw(25692), this.f0m6KyW5Vsu.SelectedValue, H9IWXJbssbnv5VUrVxQw(4040)), "", DataViewRowState.CurrentRows);
                foreach (DataRow dataRow in rows)
                {
                    text = string.Concat(dataRow[(string)H9IWXJbssbnv5VUrVxQw(25964)], H9IWXJbssbnv5VUrVxQw(22340), dataRow[(string)H9IWXJbssbnv5VUrVxQw(20844)]);
                    size = graphics.MeasureString(text, this.checkedListBox3.Font);
                    width = Math.Max(Convert.ToInt32(size.Width), width);
                    // An operator is checked only when its key appears wrapped in delimiters. This
                    // keeps key 1 from matching inside key 12.
                    if (members.IndexOf(string.Concat((string)H9IWXJbssbnv5VUrVxQw(26760), dataRow[(string)H9IWXJbssbnv5VUrVxQw(25964)].ToString(), (string)H9IWXJbssbnv5VUrVxQw(26760))) == -1)
                    {
                        this.checkedListBox3.Items.Add(text, false);
                    }
                    else
                    {
                        this.checkedListBox3.Items.Add(text, true);
                    }
                }
            }
            // Fifteen pixels are added for the check box. For example, a widest label of 120.4 px
            // rounds to 120, so the list becomes 135 px wide.
            this.checkedListBox3.Width = width + 15;
            this.UpdateButtonState();
        }

        private void UpdateButtonState()
        {
            string text;
            try
            {
                // ay96K2rq0I7 is disabled when the list is empty and enabled when it holds two or
                // more items.
                if (this.checkedListBox3.Items.Count <= 0)
                {
                    this.ay96K2rq0I7.Enabled = false;
                }
                else if (this.checkedListBox3.Items.Count != 1)
                {
                    this.ay96K2rq0I7.Enabled = true;
                }
                else
                {
                    // With exactly one item, the button is enabled only if that item does not
                    // contain the pwbZVibLaWyAhnulaIdY text. The fixed first entry alone therefore
                    // leaves it disabled.
                    text = (string)pwbZVibLaWyAhnulaIdY();
                    this.ay96K2rq0I7.Enabled = this.checkedListBox3.Items[0].ToString().IndexOf(text) <= -1;
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, so the button keeps its previous state.
                Console.WriteLine(ex);
            }
        }

        private void CButton4_Click(object sender, EventArgs e)
        {
            // Itp6K4N27Er is usable only while VVu6KtPoP2O is checked.
            this.Itp6K4N27Er.Enabled = this.VVu6KtPoP2O.Checked;
        }
    }
}
