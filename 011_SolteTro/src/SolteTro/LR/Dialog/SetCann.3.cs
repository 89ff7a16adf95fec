/*
 * Lets the user add and edit entries in the Cann table of lR_CannDS1 while keeping the tree grid
 * HKcEQcd8Sam in step with it. Both handlers first require a data row to be selected. They then
 * open an edit dialog built with the value selected in eBlEQQbwOxB and, on OK, write the dialog's
 * values to a DataRow and copy them into grid cells, including the derived _youwa and _url
 * columns. A grid row whose Naiyou cell is null is handled as a group, and any other row as an
 * item.
 */
namespace SolteTro.LR.Dialog
{
    using C1.Win.C1FlexGrid;
    using SolteTro.Properties;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class SetCann : Form
    {
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a data row counts: the index must be at least Rows.Fixed, which excludes
                // header rows, and below Rows.Count.
                bool selected = this.HKcEQcd8Sam.Row >= this.HKcEQcd8Sam.Rows.Fixed && this.HKcEQcd8Sam.Row < this.HKcEQcd8Sam.Rows.Count;
                if (!selected)
                {
                    MessageBox.Show(Resources.AddSelectMessage);
                    return;
                }

                CannEdit edit = new CannEdit(this.eBlEQQbwOxB.ComboBox.SelectedValue.ToString());
                // The new row stays detached until the end, so a cancelled dialog or an exception
                // in the grid steps leaves the Cann table unchanged.
                DataRow row = this.lR_CannDS1.Cann.NewRow();
                if (edit.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Node current = this.HKcEQcd8Sam.Rows[this.HKcEQcd8Sam.Row].Node;
                if (current == null)
                {
                    return;
                }

                Node node;
                // A selected item row gets the new node as its first sibling and passes on its
                // Ver; a selected group row gets it as its first child, and the group's ID becomes
                // the new row's Ver.
                if (this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Naiyou"] != null)
                {
                    row["Ver"] = this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Ver"];
                    row["Title"] = edit.textBox1.Text;
                    row["TeNin"] = edit.m;
                    row["SaveVer"] = edit.k;
                    row["Naiyou"] = edit.htmlEdit21.DocumentText;
                    node = current.AddNode(NodeTypeEnum.FirstSibling, row["Title"]);
                }
                else
                {
                    row["Ver"] = this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "ID"];
                    row["Title"] = edit.textBox1.Text;
                    row["TeNin"] = edit.m;
                    row["SaveVer"] = edit.k;
                    row["Naiyou"] = edit.htmlEdit21.DocumentText;
                    node = current.AddNode(NodeTypeEnum.FirstChild, row["Title"]);
                }

                // Node.Row.Index is the grid row the tree just inserted, and every value below is
                // copied into that row rather than the selected one.
                int index = node.Row.Index;
                this.HKcEQcd8Sam[index, "ID"] = row["ID"];
                this.HKcEQcd8Sam[index, "Title"] = row["Title"];
                this.HKcEQcd8Sam[index, "Ver"] = row["Ver"];
                this.HKcEQcd8Sam[index, "Naiyou"] = row["Naiyou"];
                this.HKcEQcd8Sam[index, "TeNin"] = row["TeNin"];
                this.HKcEQcd8Sam[index, "SaveVer"] = row["SaveVer"];
                int teNin = Convert.ToInt32(row["TeNin"]);
                int saveVer = Convert.ToInt32(row["SaveVer"]);
                // _youwa and _url are derived from TeNin, SaveVer, the eBlEQQbwOxB selection and
                // Naiyou, so they are recomputed whenever those values are written.
                this.HKcEQcd8Sam[index, "_youwa"] = GetYouwaText(teNin, saveVer, this.eBlEQQbwOxB.ComboBox.SelectedValue.ToString());
                this.HKcEQcd8Sam[index, "_url"] = GetPlainText(row["Naiyou"].ToString());
                // EnsureVisible expands any collapsed parents so the new node shows, and Select
                // then puts the cursor on column 2 of that row.
                this.HKcEQcd8Sam.Rows[index].Style = this.HKcEQcd8Sam.Styles[CellStyleEnum.Subtotal0];
                this.HKcEQcd8Sam.Rows[index].Node.EnsureVisible();
                this.HKcEQcd8Sam.Refresh();
                this.HKcEQcd8Sam.Select(index, 2);
                this.lR_CannDS1.Cann.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the user sees no message.
                ErrorLog.Write(ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                bool selected = this.HKcEQcd8Sam.Row >= this.HKcEQcd8Sam.Rows.Fixed && this.HKcEQcd8Sam.Row < this.HKcEQcd8Sam.Rows.Count;
                if (!selected)
                {
                    MessageBox.Show(Resources.EditSelectMessage);
                    return;
                }

                // The grid's ID cell links the selected row to the table row; if FindByID finds no
                // match, the handler does nothing.
                DataRow row = (DataRow) this.lR_CannDS1.Cann.FindByID(Convert.ToInt32(this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "ID"]));
                if (row == null)
                {
                    return;
                }

                // Group rows have no Naiyou, so only their title is edited, in CannEdit1 with both
                // radio buttons cleared; the handler returns whether or not OK is pressed.
                if (this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Naiyou"] == null)
                {
                    CannEdit1 groupEdit = new CannEdit1();
                    groupEdit.Text = Resources.GroupEditTitle;
                    groupEdit.textBox1.Text = row["Title"].ToString();
                    groupEdit.radioButton1.Checked = groupEdit.radioButton2.Checked = false;
                    if (groupEdit.ShowDialog(this) == DialogResult.OK)
                    {
                        row["Title"] = groupEdit.textBox1.Text;
                        this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Title"] = row["Title"];
                    }
                    return;
                }

                // Item rows reopen CannEdit filled from the table row, with textBox2 showing the
                // same derived text that the grid's _youwa column holds.
                CannEdit edit = new CannEdit(this.eBlEQQbwOxB.ComboBox.SelectedValue.ToString());
                edit.textBox1.Text = row["Title"].ToString();
                edit.m = Convert.ToInt32(row["TeNin"]);
                edit.k = Convert.ToInt32(row["SaveVer"]);
                edit.textBox2.Text = GetYouwaText(edit.m, edit.k, this.eBlEQQbwOxB.ComboBox.SelectedValue.ToString());
                edit.htmlEdit21.DocumentText = row["Naiyou"].ToString();
                if (edit.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Values are written back in place: the node keeps its position and Ver is not
                // touched, so only the edited cells and the derived columns change.
                row["Title"] = edit.textBox1.Text;
                row["TeNin"] = edit.m;
                row["SaveVer"] = edit.k;
                row["Naiyou"] = edit.htmlEdit21.DocumentText;
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Title"] = row["Title"];
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "Naiyou"] = row["Naiyou"];
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "TeNin"] = row["TeNin"];
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "SaveVer"] = row["SaveVer"];
                int teNin = Convert.ToInt32(row["TeNin"]);
                int saveVer = Convert.ToInt32(row["SaveVer"]);
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "_youwa"] = GetYouwaText(teNin, saveVer, this.eBlEQQbwOxB.ComboBox.SelectedValue.ToString());
                this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, "_url"] = GetPlainText(row["Naiyou"].ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.Write(ex);
            }
        }
    }
}
