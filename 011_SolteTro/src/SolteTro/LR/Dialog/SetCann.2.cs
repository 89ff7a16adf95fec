/*
 * Builds a hotkey label from modifier flags and a key code. Copies the tree grid's rows into a new
 * LR_CannDS table. On a grid double-click, opens CannEdit1 and inserts a new node. The
 * double-click handler places the node as a sibling, a child or a top-level row, depending on the
 * selected row and the dialog's choice, then appends a matching row to lR_CannDS1. Both grid
 * methods catch exceptions and pass them to ExceptionProcess.Process.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SolteTro.ConvertCheck;
using SolteTro.LR.Controls;
using System.Data;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR.Dialog
{
    public partial class SetCann : Form
    {
        /// <summary>
        /// Modifier bits map as 2 to Ctrl, 4 to Alt and 1 to Shift, with parts joined by "+". For
        /// example, m=3 with k=(int)Keys.A gives "Ctrl+Shift+A", and m=0 gives only the key name.
        /// </summary>
        public static string StringHotKey(int m, int k)
        {
            string text = "";
            if ((m & 2) == 2)
                text += "Ctrl";
            if ((m & 4) == 4)
            {
                if (text.Length != 0)
                    text += "+";
                text += "Alt";
            }
            if ((m & 1) == 1)
            {
                if (text.Length != 0)
                    text += "+";
                text += "Shift";
            }
            if ((m & 8) == 8)
            {
                if (text.Length != 0)
                    text += "+";
                text += "";
            }
            if (text.Length != 0)
                text += "+";
            // Casting the code to Keys uses its enum name, so 65 becomes "A".
            text += ((Keys)k).ToString();
            string text2;
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName != "en" || string.Compare(text, "", true) != 0)
                text2 = text;
            else
                text2 = "";
            return text2;
        }

        private LR_CannDS GetDataSource()
        {
            LR_CannDS lr_CannDS = new LR_CannDS();
            try
            {
                // Index 0 is skipped as the grid's fixed header row.
                for (int i = 1; i < HKcEQcd8Sam.Rows.Count; i++)
                {
                    Node node = HKcEQcd8Sam.Rows[i].Node.GetNode(NodeTypeEnum.Parent);
                    DataRow dataRow = lr_CannDS.cann.NewRow();
                    dataRow["编号"] = HKcEQcd8Sam[i, "编号"];
                    dataRow["说明"] = HKcEQcd8Sam[i, "说明"];
                    // Empty cells become DBNull.Value, because a DataRow column cannot hold a
                    // plain null.
                    dataRow["封号"] = (HKcEQcd8Sam[i, "封号"] == null) ? DBNull.Value : HKcEQcd8Sam[i, "封号"];
                    dataRow["直达"] = (HKcEQcd8Sam[i, "直达"] == null) ? DBNull.Value : HKcEQcd8Sam[i, "直达"];
                    dataRow["快捷键"] = HKcEQcd8Sam[i, "快捷键"];
                    // "罐号" records the row's current position in the grid.
                    dataRow["罐号"] = HKcEQcd8Sam.Rows[i].Node.Row.Index;
                    // "级" holds the parent row's "编号". A row without a parent node is marked -1 as
                    // top-level.
                    if (node != null)
                    {
                        dataRow["级"] = HKcEQcd8Sam[node.Row.Index, "编号"];
                    }
                    else
                    {
                        dataRow["级"] = -1;
                    }
                    lr_CannDS.cann.Rows.Add(dataRow);
                }
            }
            catch (Exception e)
            {
                // An exception ends the copy, and the rows already added stay in the returned set.
                ExceptionProcess.Process(e, true, 0f, false);
            }
            return lr_CannDS;
        }

        private void flexGrid_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CannEdit1 cannEdit = new CannEdit1();
                // The row is created before the dialog opens. If the dialog is cancelled, the row
                // is dropped without being added to the table.
                DataRow dataRow = lR_CannDS1.cann.NewRow();
                if (cannEdit.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                dataRow["说明"] = cannEdit.textBox1.Text;
                // The new node goes under the selection only when radioButton2 is unchecked and
                // the current row is a data row. Otherwise it is appended as a top-level node.
                if (!cannEdit.radioButton2.Checked &&
                    HKcEQcd8Sam.Row >= HKcEQcd8Sam.Rows.Fixed &&
                    HKcEQcd8Sam.Row < HKcEQcd8Sam.Rows.Count)
                {
                    Node node = HKcEQcd8Sam.Rows[HKcEQcd8Sam.Row].Node;
                    if (node == null)
                        return;
                    Node node2;
                    // A selected row with a "快捷键" value gets the new node as its first sibling,
                    // which takes that row's "级". Otherwise the new node becomes its first child,
                    // and "级" is the selected row's "编号".
                    if (HKcEQcd8Sam[HKcEQcd8Sam.Row, "快捷键"] != null)
                    {
                        dataRow["级"] = HKcEQcd8Sam[HKcEQcd8Sam.Row, "级"];
                        node2 = node.AddNode(NodeTypeEnum.FirstSibling, dataRow["说明"]);
                    }
                    else
                    {
                        dataRow["级"] = HKcEQcd8Sam[HKcEQcd8Sam.Row, "编号"];
                        node2 = node.AddNode(NodeTypeEnum.FirstChild, dataRow["说明"]);
                    }
                    // The grid cells take "编号" and "级" from the DataRow, so the grid and the table
                    // carry the same values.
                    HKcEQcd8Sam.SetData(node2.Row.Index, "编号", dataRow["编号"]);
                    HKcEQcd8Sam.SetData(node2.Row.Index, "级", dataRow["级"]);
                    HKcEQcd8Sam.Rows[node2.Row.Index].Style = HKcEQcd8Sam.Styles[CellStyleEnum.SelectedRowHeader];
                    node2.Select();
                    HKcEQcd8Sam.Focus();
                    HKcEQcd8Sam.Select(node2.Row.Index, 2);
                }
                else
                {
                    dataRow["级"] = -1;
                    // The current count is the index the added row will get. For example, with 5
                    // rows the new row becomes index 5.
                    int iCannID = HKcEQcd8Sam.Rows.Count;
                    HKcEQcd8Sam.Rows.Add();
                    HKcEQcd8Sam.SetData(iCannID, "编号", dataRow["编号"]);
                    HKcEQcd8Sam.SetData(iCannID, "级", -1);
                    HKcEQcd8Sam.SetData(iCannID, "说明", dataRow["说明"]);
                    HKcEQcd8Sam.Rows[iCannID].IsNode = true;
                    HKcEQcd8Sam.Rows[iCannID].Style = HKcEQcd8Sam.Styles[CellStyleEnum.SelectedRowHeader];
                    HKcEQcd8Sam.Rows[iCannID].Node.Select();
                    HKcEQcd8Sam.Focus();
                    HKcEQcd8Sam.Select(iCannID, 2);
                }
                // The DataRow reaches lR_CannDS1 only after a grid row is placed. The early return
                // at a null node skips it.
                lR_CannDS1.cann.Rows.Add(dataRow);
            }
            catch (Exception e2)
            {
                ExceptionProcess.Process(e2, true, 0f, false);
            }
        }
    }
}
