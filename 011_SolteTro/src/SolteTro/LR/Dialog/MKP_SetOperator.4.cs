/*
 * Keeps each operator row's "ext_id_list" column in sync with the operatorCheckList of the
 * operator selected in tvOList, and adds new operators to the table and tree. Each handler finds
 * the selected node's row through FindOperatorByName on the node text and returns quietly if
 * nothing is selected or no row matches. The list is stored as a comma-wrapped string such as
 * ",A,B,". A handler writes it back only when it differs from the current value. EditOperatorNode
 * appends the row to operatorsDS1 and puts the new node first in the tree.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MKP_SetOperator : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the list from the items the user has checked, in list order; with nothing
        /// checked the result is "," rather than an empty string.
        /// </summary>
        private void UpdateCheckedOperators(object sender, System.EventArgs e)
        {
            System.Data.DataRow dataRow;
            string text;
            if (GetTreeViewSelectedNode(this.tvOList) == null)
            {
                return;
            }
            dataRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetTreeViewSelectedNode(this.tvOList)));
            if (dataRow == null)
            {
                return;
            }
            // Starting with a comma and adding one after each code keeps every code wrapped on
            // both sides, so a lookup of ",code," cannot match part of a longer code.
            text = ",";
            foreach (object obj in this.operatorCheckList.CheckedItems)
            {
                text = (string)ConcatThreeStrings(text, obj.ToString(), ",");
            }
            // Comparing first means an unchanged selection never writes to the row.
            if (GetRowValue(dataRow, "ext_id_list").ToString() != text)
            {
                dataRow["ext_id_list"] = text;
            }
        }

        /// <summary>
        /// Only acts while allOperatorsRadio is checked: it ticks every item and stores all of
        /// their codes. For items "A" and "B" the stored value becomes ",A,B,".
        /// </summary>
        private void RefreshCheckedItems(object sender, System.EventArgs e)
        {
            System.Data.DataRow dataRow;
            string text;
            int i;
            // The list is enabled only when hDsSKjmfKSgHrE0McuKT returns false for
            // checkedListBox3; this runs before the early returns, so it applies even with no
            // selection.
            SetControlEnabled(this.operatorCheckList, !hDsSKjmfKSgHrE0McuKT(this.checkedListBox3));
            if (GetTreeViewSelectedNode(this.tvOList) == null)
            {
                return;
            }
            if (!IsRadioChecked(this.allOperatorsRadio))
            {
                return;
            }
            dataRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetTreeViewSelectedNode(this.tvOList)));
            if (dataRow == null)
            {
                return;
            }
            text = ",";
            i = 0;
            while (i < this.operatorCheckList.Items.Count)
            {
                SetListItemChecked(this.operatorCheckList, i, true);
                text = string.Concat(text, this.operatorCheckList.Items[i], ",");
                i++;
            }
            if (GetRowValue(dataRow, "ext_id_list").ToString() != text)
            {
                dataRow["ext_id_list"] = text;
            }
        }

        /// <summary>
        /// Enables the check list exactly while TticRnsEMdv is checked.
        /// </summary>
        private void ApplySelectionMode(object sender, System.EventArgs e)
        {
            SetControlEnabled(this.operatorCheckList, IsRadioChecked(this.TticRnsEMdv));
        }

        /// <summary>
        /// Replaces the stored list with the codes of the rows returned by a filter built from the
        /// selected row's u_code and d_enabled. It then refills the check list from a second query
        /// on u_code alone.
        /// </summary>
        private void LoadOperatorDetails(object sender, System.EventArgs e)
        {
            System.Data.DataRow dataRow;
            string text;
            System.Data.DataRow[] array;
            System.Data.DataRow[] array2;
            string text2;
            SetControlEnabled(this.operatorCheckList, !hDsSKjmfKSgHrE0McuKT(this.checkedListBox3));
            if (GetTreeViewSelectedNode(this.tvOList) == null)
            {
                return;
            }
            dataRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetTreeViewSelectedNode(this.tvOList)));
            if (dataRow == null)
            {
                return;
            }
            text = ",";
            // The filter text is assembled by concatenating literal pieces with the row's values,
            // so those values become part of the expression.
            array = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(this.operatorsDS1), string.Concat(new object[]
            {
                AlsBMPmQmkB0aWjXBWsu(179690),
                GetRowValue(dataRow, "u_code"),
                AlsBMPmQmkB0aWjXBWsu(180640),
                GetRowValue(dataRow, "d_enabled").ToString()
            }), "", DataViewRowState.CurrentRows);
            // A null result leaves text as ",", which still gets written if the row held something
            // else.
            if (array != null)
            {
                foreach (System.Data.DataRow row in array)
                {
                    text = string.Concat(text, GetRowValue(row, "u_code"), ",");
                }
            }
            if (GetRowValue(dataRow, "ext_id_list").ToString() != text)
            {
                dataRow["ext_id_list"] = text;
            }
            // The items are cleared only after ext_id_list is updated, and the new check states
            // come from the freshly built text rather than from the row's earlier value.
            ClearListBoxItems(GetCheckedListItems(this.operatorCheckList));
            array2 = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(this.operatorsDS1), string.Concat(AlsBMPmQmkB0aWjXBWsu(179690), GetRowValue(dataRow, "u_code"), AlsBMPmQmkB0aWjXBWsu(64904)), "", DataViewRowState.CurrentRows);
            if (array2 == null)
            {
                return;
            }
            foreach (System.Data.DataRow row2 in array2)
            {
                text2 = GetRowValue(row2, "u_code").ToString();
                // A -1 result means the wrapped code was not found, so the item is added
                // unchecked; any other result adds it checked.
                if (FindStringIndex(text, ConcatThreeStrings(",", text2, ",")) == -1)
                {
                    AddCheckedListItem(GetCheckedListItems(this.operatorCheckList), text2, false);
                }
                else
                {
                    AddCheckedListItem(GetCheckedListItems(this.operatorCheckList), text2, true);
                }
            }
        }

        /// <summary>
        /// Works like LoadOperatorDetails, except that the first filter uses a different column of
        /// the selected row in place of d_enabled. The check list is refilled from the same second
        /// query.
        /// </summary>
        private void LoadFilteredOperators(object sender, System.EventArgs e)
        {
            System.Data.DataRow dataRow;
            string text;
            System.Data.DataRow[] array;
            System.Data.DataRow[] array2;
            string text2;
            SetControlEnabled(this.operatorCheckList, !hDsSKjmfKSgHrE0McuKT(this.checkedListBox3));
            if (GetTreeViewSelectedNode(this.tvOList) == null)
            {
                return;
            }
            dataRow = (System.Data.DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetTreeNodeText(GetTreeViewSelectedNode(this.tvOList)));
            if (dataRow == null)
            {
                return;
            }
            text = ",";
            // The column read here is the one EditOperatorNode fills with a fixed value for every
            // new operator.
            array = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(this.operatorsDS1), string.Concat(new object[]
            {
                AlsBMPmQmkB0aWjXBWsu(179690),
                GetRowValue(dataRow, "u_code"),
                AlsBMPmQmkB0aWjXBWsu(637034),
                GetRowValue(dataRow, (string)AlsBMPmQmkB0aWjXBWsu(164288)).ToString(),
                AlsBMPmQmkB0aWjXBWsu(64904)
            }), "", DataViewRowState.CurrentRows);
            if (array != null)
            {
                foreach (System.Data.DataRow row in array)
                {
                    text = string.Concat(text, GetRowValue(row, "u_code"), ",");
                }
            }
            if (GetRowValue(dataRow, "ext_id_list").ToString() != text)
            {
                dataRow["ext_id_list"] = text;
            }
            ClearListBoxItems(GetCheckedListItems(this.operatorCheckList));
            array2 = (System.Data.DataRow[])SelectDataRows(GetOperatorsTable(this.operatorsDS1), string.Concat(AlsBMPmQmkB0aWjXBWsu(179690), GetRowValue(dataRow, "u_code"), AlsBMPmQmkB0aWjXBWsu(64904)), "", DataViewRowState.CurrentRows);
            if (array2 == null)
            {
                return;
            }
            foreach (System.Data.DataRow row2 in array2)
            {
                text2 = GetRowValue(row2, "u_code").ToString();
                // Membership is tested against the string built above, wrapped in commas as in the
                // other handlers.
                if (FindStringIndex(text, ConcatThreeStrings(",", text2, ",")) == -1)
                {
                    AddCheckedListItem(GetCheckedListItems(this.operatorCheckList), text2, false);
                }
                else
                {
                    AddCheckedListItem(GetCheckedListItems(this.operatorCheckList), text2, true);
                }
            }
        }

        /// <summary>
        /// Adds a new operator after the dialog confirms. The loop keeps showing a fresh
        /// OperatorEdit until the entered code matches no existing row or the user cancels.
        /// </summary>
        private void EditOperatorNode(object sender, System.EventArgs e)
        {
            OperatorEdit operatorEditFrm;
            System.Data.DataRow dataRow;
            System.Windows.Forms.TreeNode treeNode;
            bool flag;
            while (true)
            {
                // A new form is created on each pass, so a rejected entry is not carried into the
                // next prompt.
                operatorEditFrm = new OperatorEdit();
                // The form is prefilled only when c7WfV4mfuHm0fqYyDsx1 returns non-empty text.
                if (!IsTextEmpty(c7WfV4mfuHm0fqYyDsx1()))
                {
                    NNngvfmelmBXxK18c5rT(operatorEditFrm, c7WfV4mfuHm0fqYyDsx1());
                }
                if (operatorEditFrm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // A count above zero means the entered code already matches a row. In that case
                // fj1G76mfanRAE7Css7Eb is called and the loop prompts again; otherwise the loop
                // exits and the row is built.
                if (oJcoxkmf5f8eGNNHC6C4(VXqlODmfAgvuGeCJGXV7(GetOperatorsTable(this.operatorsDS1), AlsBMPmQmkB0aWjXBWsu(179996), ConcatThreeStrings(AlsBMPmQmkB0aWjXBWsu(117562), GetControlText(operatorEditFrm.textBox1), AlsBMPmQmkB0aWjXBWsu(64904)))) <= 0)
                {
                    break;
                }
                fj1G76mfanRAE7Css7Eb(this, r8YZVYmf2yQqZDfpq0YV());
            }
            dataRow = ((System.Data.DataTable)GetOperatorsTable(this.operatorsDS1)).NewRow();
            // The code passes through FHYL6cmfhuuioZSKE0c2 here and for the node's name, text and
            // tag. Later lookups by node text therefore find this row.
            dataRow["u_code"] = FHYL6cmfhuuioZSKE0c2(GetControlText(operatorEditFrm.textBox1));
            // This column combines the second text box with PublicData.siteid.
            dataRow[(string)AlsBMPmQmkB0aWjXBWsu(180022)] = uriwXWmfMRytMQrerGkH(GetControlText(operatorEditFrm.textBox2), PublicData.siteid);
            dataRow["d_enabled"] = 705;
            dataRow[(string)AlsBMPmQmkB0aWjXBWsu(180042)] = 20;
            dataRow[(string)AlsBMPmQmkB0aWjXBWsu(164288)] = AlsBMPmQmkB0aWjXBWsu(179540);
            ((System.Data.DataRowCollection)GetDataRows(GetOperatorsTable(this.operatorsDS1))).Add(dataRow);

            treeNode = new System.Windows.Forms.TreeNode();
            SetTreeNodeName(treeNode, FHYL6cmfhuuioZSKE0c2(GetControlText(operatorEditFrm.textBox1)));
            SetTreeNodeText(treeNode, FHYL6cmfhuuioZSKE0c2(GetControlText(operatorEditFrm.textBox1)));
            SetTreeNodeTag(treeNode, FHYL6cmfhuuioZSKE0c2(GetControlText(operatorEditFrm.textBox1)));
            // Bit 2 of d_enabled picks the icon and tooltip. With the 705 just stored, 705 & 2 is
            // 0, so a new node gets image 1 and an empty tooltip.
            flag = (ToCheckedLong(GetRowValue(dataRow, "d_enabled")) & 2L) != 0L;
            SetTreeNodeImageIndex(treeNode, flag ? 0 : 1);
            SetTreeNodeSelectedImageIndex(treeNode, flag ? 0 : 1);
            SetTreeNodeToolTip(treeNode, flag ? GetSelectedOperators() : "");
            ((System.Windows.Forms.TreeNodeCollection)GetTreeViewNodes(this.tvOList)).Insert(0, treeNode);
            SetTreeViewSelectedNode(this.tvOList, treeNode);
            // The colours are applied only if the tree actually reports the new node as selected.
            if (GetTreeViewSelectedNode(this.tvOList) == null)
            {
                return;
            }
            SetTreeNodeForeColor(GetTreeViewSelectedNode(this.tvOList), GetWhiteColor());
            SetTreeNodeBackColor(GetTreeViewSelectedNode(this.tvOList), GetHighlightColor());
        }
    }
}
