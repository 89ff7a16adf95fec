/*
 * Code-behind for a dialog that keeps a DataSet table of server kinds in step with a checked list
 * box and with each operator's delimited list of assigned kind keys. Add, edit and delete handlers
 * change the table and the list item together, then call MeasureListItems and usually
 * UpdateButtons. RefreshOperators rebuilds the list for the operator selected in the tree and
 * sizes its column. List items are built as key, separator, name, and the edit and delete handlers
 * parse the key back out of that text to find the row.
 */
using System;
namespace SolteTro.LR.Dialog {
	public partial class MKP_SetOperator : System.Windows.Forms.Form {
        void OnAddClick(object sender, System.EventArgs e) { ServerKindEditFrm form; System.Data.DataRow row; bool valid;
            // Each pass opens a fresh dialog, so on retry only the combo is pre-filled again;
            // cancelling at any point leaves the table and list untouched.
            while (true) {
                form = new ServerKindEditFrm();
                SetComboText(form.comboBox1, GetComboText(operatorCombo));
                if (ShowFormDialog(form, this) != System.Windows.Forms.DialogResult.OK) return;
                // ComputeValue counts matching rows over a filter built from the typed name and
                // chosen combo text; the name is accepted only when that count is zero or less and
                // it differs from the current operator's name.
                if (ConvertToInt(ComputeValue(GetServerKindsTable(operatorsDS1), GetString(179996), ConcatStringArray(new string[]{(string)GetString(117562), (string)GetControlText(form.textBox1), (string)GetString(180432), GetComboText(form.comboBox1).ToString(), (string)GetString(64904)}))) <= 0)
                    valid = !AreStringsEqual(GetControlText(form.textBox1), GetCurrentOperatorName());
                else
                    valid = false;
                if (valid) break;
                ShowMessageBox(this, GetInvalidNameMessage());
            }
            // Only the name and combo columns are set here; the key column shown in the list item
            // is whatever the row holds after AddDataRow.
            row = (System.Data.DataRow)NewTableRow(GetServerKindsTable(operatorsDS1));
            SetRowValue(row, GetString(29158), GetControlText(form.textBox1));
            SetRowValue(row, GetString(16132), GetComboText(form.comboBox1));
            AddDataRow(GetDataRows(GetServerKindsTable(operatorsDS1)), row);
            // The new item's index from AddListItem becomes the selection, so the added kind is
            // highlighted at once.
            SetListSelectedIndex(checkedListBox3, AddListItem(GetCheckedListItems(checkedListBox3), ConcatObjects(GetRowValue(row, GetString(14698)), GetString(37796), GetRowValue(row, GetString(29158)))));
            MeasureListItems();
            UpdateButtons();
        }
        void OnEditClick(object sender, System.EventArgs e) { string id; System.Data.DataRow row; ServerKindEditFrm form; bool valid;
            if (GetSelectedItem(checkedListBox3) == null) return;
            id = GetSelectedItem(checkedListBox3).ToString();
            // Keeps the text before the separator, which is the row key, because items are always
            // built as key, separator, name.
            id = (string)GetSubstring(id, 0, FindStringIndex(id, GetString(37796)));
            row = (System.Data.DataRow)FindDataRow(GetDataRows(GetServerKindsTable(operatorsDS1)), id);
            if (row == null) return;
            while (true) {
                form = new ServerKindEditFrm();
                SetControlText(form.textBox1, GetRowValue(row, GetString(29158)).ToString());
                SetComboText(form.comboBox1, GetRowValue(row, GetString(16132)).ToString());
                if (ShowFormDialog(form, this) != System.Windows.Forms.DialogResult.OK) return;
                // A duplicate is reported only when the name actually changed, so saving with the
                // original name and kind passes this check even though its own row matches the
                // filter.
                if (AreStringsDifferent(GetRowValue(row, GetString(29158)).ToString(), GetControlText(form.textBox1))
                    && ConvertToInt(ComputeValue(GetServerKindsTable(operatorsDS1), GetString(179996), ConcatStringArray(new string[]{(string)GetString(117562), (string)GetControlText(form.textBox1), (string)GetString(180432), GetComboText(form.comboBox1).ToString(), (string)GetString(64904)}))) > 0)
                    valid = false;
                else
                    valid = !AreStringsEqual(GetControlText(form.textBox1), GetCurrentOperatorName());
                if (valid) break;
                ShowMessageBox(this, GetInvalidNameMessage());
            }
            // Each column is written only when its value differs, so an unchanged dialog leaves
            // the row unmodified.
            if (AreStringsDifferent(GetRowValue(row, GetString(29158)).ToString(), GetControlText(form.textBox1)))
                SetRowValue(row, GetString(29158), GetControlText(form.textBox1));
            if (AreStringsDifferent(GetRowValue(row, GetString(16132)).ToString(), GetComboText(form.comboBox1).ToString()))
                SetRowValue(row, GetString(16132), GetComboText(form.comboBox1));
            // Replaces the item text at the selected index, since the name part of the list text
            // may have changed.
            SetListItem(GetCheckedListItems(checkedListBox3), GetListSelectedIndex(checkedListBox3), ConcatObjects(GetRowValue(row, GetString(14698)), GetString(37796), GetRowValue(row, GetString(29158))));
            MeasureListItems();
        }
        void UpdateButtonStates(object sender, System.EventArgs e) { System.Windows.Forms.Button add, moveDown; bool enabled;
            add = addButton; moveDown = moveDownButton;
            // True only when an item other than the first is selected; index 0 is the fixed
            // current-operator entry added by RefreshOperators.
            enabled = GetSelectedItem(checkedListBox3) != null && GetListSelectedIndex(checkedListBox3) > 0;
            SetControlEnabled(moveDown, enabled);
            SetControlEnabled(add, enabled);
        }
        void OnDeleteClick(object sender, System.EventArgs e) { System.Data.DataRow row, operatorRow; string id, list; System.Data.DataRow[] operators; int k;
            if (GetSelectedItem(checkedListBox3) == null) return;
            id = GetSelectedItem(checkedListBox3).ToString();
            id = (string)GetSubstring(id, 0, FindStringIndex(id, GetString(37796)));
            row = (System.Data.DataRow)FindDataRow(GetDataRows(GetServerKindsTable(operatorsDS1)), id);
            if (row == null) return;
            DeleteRow(row);
            RemoveListItem(GetCheckedListItems(checkedListBox3), GetSelectedItem(checkedListBox3));
            MeasureListItems();
            // After the kind row is deleted, its key is removed from every operator's delimited
            // list so no operator keeps a reference to it.
            operators = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "", System.Data.DataViewRowState.CurrentRows);
            if (operators != null && operators.Length > 0) {
                for (k = 0; k < operators.Length; k++) {
                    operatorRow = operators[k];
                    if (GetRowValue(operatorRow, GetString(164288)).Equals(System.DBNull.Value)) continue;
                    // Replacing delimiter+key+delimiter with one delimiter drops the key and keeps
                    // the list bracketed; with delimiter D, "D3D5D" minus key 3 becomes "D5D".
                    list = (string)ReplaceString(GetRowValue(operatorRow, GetString(164288)).ToString(), ConcatThreeStrings(GetString(40784), id, GetString(40784)), GetString(40784));
                    // Writes back only when the replacement changed something, so operators not
                    // holding the key stay unmodified.
                    if (AreStringsDifferent(GetRowValue(operatorRow, GetString(164288)).ToString(), list))
                        SetRowValue(operatorRow, GetString(164288), list);
                }
            }
            UpdateButtons();
        }
        void OnRefreshClick(object sender, System.EventArgs e) {
             RefreshOperators();
        }
        void RefreshOperators() { System.Data.DataRow operatorRow, row; string assigned, itemText; int width; System.Drawing.Graphics graphics; System.Data.DataRow[] rows; System.Drawing.SizeF size; int k;
            if (GetTreeViewSelectedNode(tvOList) == null) return;
            // Both buttons are disabled before the operator lookup, so if no operator row matches,
            // they stay disabled and the list keeps its old items.
            SetControlEnabled(moveDownButton, false);
            SetControlEnabled(addButton, false);
            operatorRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), GetTreeNodeText(GetTreeViewSelectedNode(tvOList)));
            if (operatorRow == null) return;
            ClearListBoxItems(GetCheckedListItems(checkedListBox3));
            assigned = GetRowValue(operatorRow, GetString(164288)).ToString();
            itemText = (string)ConcatStrings(GetString(179532), GetCurrentOperatorName());
            // The first entry is checked when the operator's assigned list contains that marker
            // string.
            if (FindStringIndex(assigned, GetString(179540)) == -1)
                AddCheckedListItem(GetCheckedListItems(checkedListBox3), itemText, false);
            else
                AddCheckedListItem(GetCheckedListItems(checkedListBox3), itemText, true);
            // Column width starts at 50 and grows to the widest measured item text; 15 is added as
            // padding when the width is applied.
            width = 50;
            graphics = (System.Drawing.Graphics)CreateControlGraphics(this);
            try {
                size = MeasureTextSize(graphics, itemText, GetControlFont(checkedListBox3));
                width = GetLargerInt(ConvertFloatToInt(size.Width), width);
                // Only kinds whose filter matches the current operatorCombo text are listed.
                rows = (System.Data.DataRow[])SelectDataRows(GetServerKindsTable(operatorsDS1), ConcatObjects(GetString(164274), GetComboText(operatorCombo), GetString(64904)), "", System.Data.DataViewRowState.CurrentRows);
                if (rows != null && rows.Length > 0) {
                    for (k = 0; k < rows.Length; k++) {
                        row = rows[k];
                        itemText = (string)ConcatObjects(GetRowValue(row, GetString(14698)), GetString(37796), GetRowValue(row, GetString(29158)));
                        size = MeasureTextSize(graphics, itemText, GetControlFont(checkedListBox3));
                        width = GetLargerInt(ConvertFloatToInt(size.Width), width);
                        // The key is searched with delimiters on both sides, so key 1 does not
                        // match inside 12 when deciding whether the item starts checked.
                        if (FindStringIndex(assigned, ConcatThreeStrings(GetString(40784), GetRowValue(row, GetString(14698)).ToString(), GetString(40784))) == -1)
                            AddCheckedListItem(GetCheckedListItems(checkedListBox3), itemText, false);
                        else
                            AddCheckedListItem(GetCheckedListItems(checkedListBox3), itemText, true);
                    }
                }
            } finally {
                // The Graphics object is disposed in the finally block even if measuring or adding
                // items throws.
                if (graphics != null) DisposeObject(graphics);
            }
            SetListBoxColumnWidth(checkedListBox3, width + 15);
            UpdateButtons();
        }
        /// <summary>
        /// Delete is disabled for an empty list and enabled for two or more items. With exactly one
        /// item, it is disabled when that item contains the current operator's name. Any exception
        /// is logged and not rethrown.
        /// </summary>
        void UpdateButtons() { string currentOperator;
            try {
                if (GetItemCount(GetCheckedListItems(checkedListBox3)) <= 0) {
                    SetControlEnabled(deleteButton, false); return;
                }
                if (GetItemCount(GetCheckedListItems(checkedListBox3)) != 1) {
                    SetControlEnabled(deleteButton, true); return;
                }
                currentOperator = (string)GetCurrentOperatorName();
                if (FindStringIndex(GetListItem(GetCheckedListItems(checkedListBox3), 0).ToString(), currentOperator) <= -1) {
                    SetControlEnabled(deleteButton, true);
                } else {
                    SetControlEnabled(deleteButton, false);
                }
            } catch (System.Exception ex) { LogException(ex); }
        }
    }
}
