/*
 * Handles toolbar, menu and grid events of the note viewer form; each handler acts on the row that
 * binding source lsGqC3dfver currently points to and returns early when there is none. The
 * refresh, reload and kind-change handlers share one sequence: reset and show progress bar
 * mYQqCwlBRr6, enable tE2qDSVatlc, clear J0QqCOqMHVn, disable a set of controls, set field
 * yBGqDu6hWrk, then hand a string array to background worker MxHqCDYCFtq. Export writes the note
 * text to a file on the UI thread instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        private void refreshtoolStripButton_Click(object sender, EventArgs e)
        {
            var curow = (lsGqC3dfver.Current as DataRowView);
            if (curow == null)
            {
                return;
            }
            var actNote = new ActNote();
            // The stamp text is read before the dialog opens; if the dialog is not confirmed, the
            // handler returns before any control is changed.
            var notctime = curow["note_stamp"].ToString();
            if (actNote.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            mYQqCwlBRr6.Value = 0;
            mYQqCwlBRr6.Visible = true;

            tE2qDSVatlc.Enabled = true;

            J0QqCOqMHVn.Text = "";

            // These controls stay disabled while the worker runs; RunWorkerAsync throws
            // InvalidOperationException if it is called while the worker is still busy.
            iKvqCfI2SRe.Enabled = N9FqCzUpTuX.Enabled = TgYqCplC3Yy.Enabled = ijbqCovog16.Enabled = sU9qCrp2B89.Enabled = wwVqD9aNNp9.Enabled = false;
            pcAqCRKYonQ.Enabled = false;
            // Refresh sets this field to the stamp column name, while reload and the kind change
            // clear it before starting the same worker.
            yBGqDu6hWrk = "note_stamp";
            // Dialog text is appended to the stamp, with the current time, only when the user
            // typed something.
            if (actNote.textBox1.Text.Length > 0)
            {
                notctime = notctime + "" + DateTime.Now + "" + DateTime.Now.ToString() + "" + actNote.textBox1.Text + "";
            }
            // Four arguments: the note id, the row's date as ticks, "recid" or "optimes" depending
            // on radioButton1, and the combined stamp text.
            MxHqCDYCFtq.RunWorkerAsync(new string[] { curow["note_id"].ToString(), Convert.ToDateTime(curow[""]).Ticks.ToString(), actNote.radioButton1.Checked ? "recid" : "optimes", notctime });
        }

        private void modifyItem_Click(object sender, EventArgs e)
        {
            // Raises iKvqCfI2SRe's Click event, so this menu item runs the same code as that
            // button.
            iKvqCfI2SRe.PerformClick();
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            eYdqCTfyG8x();
        }

        private void reloadButton_Click(object sender, EventArgs e)
        {
            var curow = (lsGqC3dfver.Current as DataRowView);
            if (curow == null)
            {
                return;
            }
            mYQqCwlBRr6.Value = 0;
            mYQqCwlBRr6.Visible = true;

            tE2qDSVatlc.Enabled = true;

            J0QqCOqMHVn.Text = "";

            iKvqCfI2SRe.Enabled = N9FqCzUpTuX.Enabled = TgYqCplC3Yy.Enabled = ijbqCovog16.Enabled = sU9qCrp2B89.Enabled = wwVqD9aNNp9.Enabled = false;
            yBGqDu6hWrk = "";
            // Unlike the refresh and kind-change calls, this passes only two elements: the note id
            // and one row value as text.
            MxHqCDYCFtq.RunWorkerAsync(new string[] { curow["note_id"].ToString(), curow[""].ToString() });
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            var currow = (lsGqC3dfver.Current as DataRowView);
            if (currow == null)
            {
                return;
            }
            var notetext = currow["note_stamp"].ToString();
            var csvFileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "" + Environment.UserName + "" + DateTime.Now.ToLongDateString() + "";
            // The folder is created on first use; later exports on the same day reuse it.
            if (!Directory.Exists(csvFileName))
            {
                Directory.CreateDirectory(csvFileName);
            }
            csvFileName = csvFileName + currow["note_id"].ToString() + "";
            // File.CreateText overwrites any existing file with the same path.
            StreamWriter SW = File.CreateText(csvFileName);
            SW.Write(notetext);
            SW.Flush();
            SW.Close();
            MessageBox.Show(csvFileName);
        }

        private void kindButton_Click(object sender, EventArgs e)
        {
            // Opens the kind menu at the top-left corner of oU4qDMKTV0r, unfolding up and to the
            // right.
            HwRqDcgfL0K.Show(oU4qDMKTV0r, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void kindContextMenu_Opening(object sender, CancelEventArgs e)
        {
            var curow = (lsGqC3dfver.Current as DataRowView);
            if (curow == null)
            {
                e.Cancel = true;
                return;
            }
            // The last two items are skipped; every other item is checked when its Tag equals the
            // current row's kind value.
            for (int i = 0; i < HwRqDcgfL0K.Items.Count - 2; i++)
            {
                var item = HwRqDcgfL0K.Items[i] as ToolStripMenuItem;
                item.Checked = string.Equals(item.Tag.ToString(), curow[""].ToString());
            }
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks report row index -1, so the menu is detached and no row action can
            // start from it.
            if (e.RowIndex <= -1)
            {
                pcAqCRKYonQ.ContextMenuStrip = null;
                return;
            }
            pcAqCRKYonQ.ContextMenuStrip = HwRqDcgfL0K;
            // Moving the binding position makes the clicked row Current, which the menu handlers
            // then read.
            lsGqC3dfver.Position = e.RowIndex;
        }

        private void fenleiItem_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            var curow = (lsGqC3dfver.Current as DataRowView);
            if (curow == null)
            {
                return;
            }
            var kind = e.ClickedItem.Tag.ToString();
            // This Tag does not assign a kind: it opens the first submenu passing the name test,
            // or the NoteFenlei dialog when none does.
            if (kind == "")
            {
                for (int i = 0; i < fenleiItems.Length; i++)
                {
                    if (fenleiItems[i].Name == "")
                    {
                        fenleiItems[i].Select();
                        fenleiItems[i].ShowDropDown();
                        fenleiItems[i].Invalidate();
                        return;
                    }
                }
                var fenlei = new NoteFenlei();
                fenlei.ShowDialog(this);
                return;
            }
            // Choosing the kind the row already has does nothing.
            if (curow[""].ToString() == kind)
            {
                return;
            }
            var oldkid = "";
            var kid = "";
            // Rows.Find searches by the primary key of notekindtb; column 0 of a found row becomes
            // the id, and a kind not found leaves the id empty.
            var krow = notekindtb.Rows.Find(curow[""]);
            if (krow != null)
            {
                oldkid = krow[0].ToString();
            }
            krow = notekindtb.Rows.Find(kind);
            if (krow != null)
            {
                kid = krow[0].ToString();
            }
            mYQqCwlBRr6.Value = 0;
            mYQqCwlBRr6.Visible = true;

            tE2qDSVatlc.Enabled = true;

            J0QqCOqMHVn.Text = "";

            // Besides the controls reload disables, this also disables VlrqDEGJkUH, oU4qDMKTV0r
            // and the grid.
            iKvqCfI2SRe.Enabled = N9FqCzUpTuX.Enabled = TgYqCplC3Yy.Enabled = ijbqCovog16.Enabled = sU9qCrp2B89.Enabled = wwVqD9aNNp9.Enabled = VlrqDEGJkUH.Enabled = oU4qDMKTV0r.Enabled = false;
            pcAqCRKYonQ.Enabled = false;
            yBGqDu6hWrk = "";
            var filter = "" + Environment.NewLine + "";
            filter = string.Format(filter, DateTime.Now.ToString(""), DateTime.Now.ToString(), oldkid, kid);
            // The formatted line, carrying the time and the old and new kind ids, is placed after
            // the existing stamp text.
            filter = curow["note_stamp"].ToString() + filter;
            // Same argument order as refresh, with the chosen kind Tag in third place instead of
            // the mode.
            MxHqCDYCFtq.RunWorkerAsync(new string[] { curow["note_id"].ToString(), Convert.ToDateTime(curow[""]).Ticks.ToString(), kind, filter });
        }
    }
}
