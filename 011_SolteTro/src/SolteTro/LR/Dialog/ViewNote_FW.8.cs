/*
 * Event handlers for a dialog that shows rows in two tabbed grids and starts work on the selected
 * row. Each row action takes the current item from the binding source behind the selected tab,
 * casts it to a DataRowView and reads columns such as BuildID, NoMaterial, MaterialID and Note.
 * Longer actions reset the progress bar, show a status message, disable a fixed set of controls,
 * store a mode name in DJv6mO7jSLi and then start XXj60ubh7Bv with string arguments. The context
 * menu handlers relabel the menu items and show the menu only over data rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        private void buttonProcess_Click(object sender, EventArgs e)
        {
            // Takes the current item of the binding source paired with the selected tab; with any
            // other tab, or with no current row, obj stays null and nothing happens.
            object obj = null;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                obj = eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                obj = YXb6mdfp7gE.Current;

            if (obj != null)
            {
                DataRowView row = (DataRowView)obj;

                // The default button is No (Button2), so pressing Enter cancels, and any answer
                // other than Yes returns before any control changes.
                DialogResult rc = MessageBox.Show(this, "Apakah ingin memproses data ?", "Informasi", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (rc != DialogResult.Yes)
                    return;

                PEb60aIXuZk.Value = 0;
                PEb60aIXuZk.Visible = true;
                DLQ60WmrpRb.Enabled = true;
                xYv60GGlHJL.Text = "Sedang memproses...";

                // These controls stay disabled once the worker starts; nothing in this handler
                // enables them again.
                Vg760Clv46S.Enabled = false;
                bkg6mT4rdfo.Enabled = false;
                z0L60brBMM5.Enabled = false;
                EuS602Xjpg7.Enabled = false;
                FJA60AZ6aIV.Enabled = false;
                COs6mZliXCh.Enabled = false;

                DJv6mO7jSLi = "Activity";
                // NoMaterial is converted to a DateTime and passed as its tick count, so every
                // worker argument is a string; a value that cannot convert throws here, before the
                // worker starts.
                XXj60ubh7Bv.RunWorkerAsync(new string[] { row["BuildID"].ToString(), Convert.ToDateTime(row["NoMaterial"]).Ticks.ToString() });
            }
        }

        private void ToolStripMenuItemExportExcel_Click(object sender, EventArgs e)
        {
            object obj = null;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                obj = eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                obj = YXb6mdfp7gE.Current;

            if (obj != null)
            {
                DataRowView row = (DataRowView)obj;
                ActNote note = new ActNote();
                // The Note column is the default file name, and it is used unchanged when the
                // dialog's text box is empty.
                string fileName = row["Note"].ToString();

                // Cancelling the ActNote dialog returns before the progress bar or any control
                // changes.
                if (note.ShowDialog(this) != DialogResult.OK)
                    return;

                PEb60aIXuZk.Value = 0;
                PEb60aIXuZk.Visible = true;
                DLQ60WmrpRb.Enabled = true;
                xYv60GGlHJL.Text = "Sedang mengekspor...";

                Vg760Clv46S.Enabled = false;
                bkg6mT4rdfo.Enabled = false;
                z0L60brBMM5.Enabled = false;
                EuS602Xjpg7.Enabled = false;
                FJA60AZ6aIV.Enabled = false;
                COs6mZliXCh.Enabled = false;

                pqd60Fyuqvw.Enabled = false;
                DJv6mO7jSLi = "Note";

                // For example, with Note "N1", user "u1" and text "x", the name becomes
                // N1_u1_<yyyyMMddHHmmss>_x.xls.
                if (note.textBox1.Text.Length > 0)
                {
                    fileName = string.Concat(new object[] { fileName, "_", Environment.UserName, "_", DateTime.Now.ToString("yyyyMMddHHmmss"), "_", note.textBox1.Text, ".xls" });
                }

                // A checked radioButton1 sends "BAD", otherwise "BAC"; the worker gets four
                // strings in this order: BuildID, ticks, type, file name.
                string tipe = (note.radioButton1.Checked ? "BAD" : "BAC");
                XXj60ubh7Bv.RunWorkerAsync(new string[] { row["BuildID"].ToString(), Convert.ToDateTime(row["NoMaterial"]).Ticks.ToString(), tipe, fileName });
            }
        }

        private void buttonSummary_Click(object sender, EventArgs e)
        {
            // uRW6ki7LQQb runs before the mode is set, and the worker starts with no argument, so
            // its argument is null.
            uRW6ki7LQQb();
            DJv6mO7jSLi = "Summary";
            XXj60ubh7Bv.RunWorkerAsync();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            fpL6kf0txrB();
        }

        private void buttonMaterial_Click(object sender, EventArgs e)
        {
            object obj = null;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                obj = eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                obj = YXb6mdfp7gE.Current;

            if (obj != null)
            {
                DataRowView row = (DataRowView)obj;

                PEb60aIXuZk.Value = 0;
                PEb60aIXuZk.Visible = true;
                DLQ60WmrpRb.Enabled = true;
                xYv60GGlHJL.Text = "Sedang memproses...";

                Vg760Clv46S.Enabled = false;
                bkg6mT4rdfo.Enabled = false;
                z0L60brBMM5.Enabled = false;
                EuS602Xjpg7.Enabled = false;
                FJA60AZ6aIV.Enabled = false;
                COs6mZliXCh.Enabled = false;

                DJv6mO7jSLi = "Material";
                XXj60ubh7Bv.RunWorkerAsync(new string[] { row["BuildID"].ToString(), row["MaterialID"].ToString() });
            }
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            object obj = null;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                obj = eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                obj = YXb6mdfp7gE.Current;

            if (obj != null)
            {
                DataRowView row = (DataRowView)obj;
                string text = row["Note"].ToString();

                // Builds Documents\ListActivity\<user>\<yyyyMMdd>\; CreateDirectory also creates
                // any missing parent folders.
                string f = string.Concat(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"\ListActivity\", Environment.UserName, @"\", DateTime.Now.ToString("yyyyMMdd"), @"\" });
                if (!Directory.Exists(f))
                {
                    Directory.CreateDirectory(f);
                }

                f = string.Concat(f, row["BuildID"].ToString(), ".txt");

                // File.CreateText overwrites an existing file with the same BuildID in today's
                // folder.
                StreamWriter sw = File.CreateText(f);
                sw.Write(text);
                sw.Flush();
                sw.Close();

                // Opens the written file with the program the shell associates with .txt.
                Process.Start(f);
            }
        }

        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // Shows the menu anchored at the top-left corner of gOO60wJRIkN, opening upward and to
            // the right.
            uja60lwXAcF.Show(gOO60wJRIkN, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            object obj = null;
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                obj = eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                obj = YXb6mdfp7gE.Current;

            if (obj != null)
            {
                DataRowView row = (DataRowView)obj;

                int i = 0;
                // Relabels every item except the last two by appending the row's Build value to
                // the prefix stored in each item's Tag; the last two items keep their text.
                while (i < uja60lwXAcF.Items.Count - 2)
                {
                    ToolStripMenuItem m = uja60lwXAcF.Items[i] as ToolStripMenuItem;
                    m.Text = m.Tag.ToString() + row["Build"].ToString();

                    i++;
                }
            }
            else
            {
                // Cancelling the event stops the menu from opening when there is no current row.
                e.Cancel = true;
            }
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header row, so the grid has no context menu there.
            if (e.RowIndex <= -1)
            {
                pqd60Fyuqvw.ContextMenuStrip = null;
            }
            else
            {
                pqd60Fyuqvw.ContextMenuStrip = uja60lwXAcF;
                // Moves eAp60LCpQ7V to the clicked row so the menu labels and actions use that
                // row; this binding source is moved whichever tab is shown.
                eAp60LCpQ7V.Position = e.RowIndex;
            }
        }
    }
}
