/*
 * Event handlers for a keyword-editing dialog built around a grid and a binding source. Both
 * closing paths compare two keyed collections entry by entry and ask for confirmation before
 * dropping unsaved edits. A custom cell painter draws a level icon and text for the level column.
 * Changes of the current binding item enable or disable action buttons, and context-menu items
 * forward to those buttons. Import and export share one background worker: each disables the
 * controls, records a mode string, and starts the worker with the chosen file path.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_Consumekeywords : Form
    {
        private void button_Closing_Click(object sender, EventArgs e)
        {
            int intItem = 0;

            // Counts the keys whose value in the first collection differs from the value stored
            // under the same key in the second; any nonzero count is treated as unsaved edits.
            foreach (DictionaryEntry DE in CaHMcL5p7QM)
            {
                string strFile = CaHMcL5p7QM[DE.Key].ToString(),
                       strKeyword = r1TMcs0AkAy[DE.Key].ToString();

                if (strFile != strKeyword)
                    intItem++;
            }

            if (intItem != 0)
            {
                if (MessageBox.Show("請確定是否放棄本次編輯內容...", "結束", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;
            }

            Dispose();
            Close();
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only cells of the Column_Level column in data rows are custom-painted; the header
            // row has index -1 and is skipped.
            if (I1lMcWKr1R7.Columns["Column_Level"].Index != e.ColumnIndex || e.RowIndex < 0)
                return;

            if (string.IsNullOrEmpty(e.Value.ToString()))
                return;

            // Values are expected as "level|text", e.g. "3|Sale" gives icon level_3 and text
            // "Sale"; empty values, values without exactly one '|', or an empty level fall through
            // to default painting.
            string[] arrValue = e.Value.ToString().Split(new char[] { '|' });
            if (arrValue.Length != 2)
                return;

            string strText = arrValue[1],
                   strLevel = arrValue[0];
            if (string.IsNullOrEmpty(strLevel))
                return;

            e.PaintBackground(e.CellBounds, true);

            // Levels above 4 map to the level_0 image, e.g. "7|x" draws level_0; only levels 0 to
            // 4 select their own resource.
            int intLevel = Convert.ToInt32(strLevel);
            if (intLevel > 4)
                intLevel = 0;

            // The icon goes at the cell's top-left corner, and the text is drawn 19 pixels right
            // and 2 down so it sits beside the icon.
            e.Graphics.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject("level_" + intLevel.ToString()), e.CellBounds.X, e.CellBounds.Y);

            // Uses the selection foreground on selected rows so the text stays readable on the
            // highlight.
            if (!I1lMcWKr1R7.Rows[e.RowIndex].Selected)
                e.Graphics.DrawString(strText, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), e.CellBounds.X + 19, e.CellBounds.Y + 2, StringFormat.GenericDefault);
            else
                e.Graphics.DrawString(strText, e.CellStyle.Font, new SolidBrush(e.CellStyle.SelectionForeColor), e.CellBounds.X + 19, e.CellBounds.Y + 2, StringFormat.GenericDefault);

            // Marks the cell handled so the grid does not paint the raw "level|text" string over
            // the custom drawing.
            e.Handled = true;
        }

        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            object objCurrent = eXbMcrLqCCX.Current;

            // With no current item, all four item-dependent buttons are disabled.
            if (objCurrent == null)
            {
                qMkMci9gxZ8.Enabled = KhyMcfTrS43.Enabled = DueM8Sj2Etl.Enabled = wdiM8EM8ajt.Enabled = false;
                return;
            }

            // These two buttons are enabled only while the grid has at most one row, e.g. with 1
            // row they are enabled and with 3 they are disabled.
            if (I1lMcWKr1R7.Rows.Count <= 1)
                qMkMci9gxZ8.Enabled = DueM8Sj2Etl.Enabled = true;
            else
                qMkMci9gxZ8.Enabled = DueM8Sj2Etl.Enabled = false;

            KhyMcfTrS43.Enabled = wdiM8EM8ajt.Enabled = true;
        }

        /// <summary>
        /// The menu items raise the matching button's click, so each action's logic lives in the
        /// button handler only.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bTTMcvfksRb.PerformClick();
        }

        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            qMkMci9gxZ8.PerformClick();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KhyMcfTrS43.PerformClick();
        }

        private void rangeConvertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            p2qMcRGNSTP.PerformClick();
        }

        private void closingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            qhGMc3yOeV8.PerformClick();
        }

        private void dataGridView1_CellMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = I1lMcWKr1R7.HitTest(e.X, e.Y);

                if (hitTest == null) return;
                // Only a right-click on a cell moves the current cell there and opens the context
                // menu at the mouse position, relative to the grid.
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    I1lMcWKr1R7.CurrentCell = I1lMcWKr1R7.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex];
                    lvEM86xFH66.Show(I1lMcWKr1R7, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        private void Frm_Consumekeywords_FormClosing(object sender, FormClosingEventArgs e)
        {
            int intItem = 0;

            foreach (DictionaryEntry DE in CaHMcL5p7QM)
            {
                string strFile = CaHMcL5p7QM[DE.Key].ToString(),
                       strKeyword = r1TMcs0AkAy[DE.Key].ToString();

                if (strFile != strKeyword)
                    intItem++;
            }

            if (intItem != 0)
            {
                // Cancelling the prompt sets e.Cancel so the form stays open with its edits
                // intact.
                if (MessageBox.Show("請確定是否放棄本次編輯內容...", "結束", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            Dispose();
            Close();
        }

        private void button_KeywordImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel 檔案 (*.xls)|*.xls";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // The grid and editing buttons are disabled for the duration of the background job.
            I1lMcWKr1R7.Enabled = bTTMcvfksRb.Enabled = qMkMci9gxZ8.Enabled = p2qMcRGNSTP.Enabled = KhyMcfTrS43.Enabled = WtWM87E4iCL.Enabled = RPVM8NSNqdF.Enabled = false;

            string strFileName = openFileDialog.FileName;
            // The mode string is set before the worker starts, and the same worker is started for
            // both import and export with the file path as its argument.
            g9hMcFmZ4gA = "Import";
            kygMcwZxIqO.Text = "關鍵字匯入中，請稍後...";
            i8CM895bVsa.RunWorkerAsync(strFileName);
        }

        private void button_export_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel 檔案 (*.xls)|*.xls";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            I1lMcWKr1R7.Enabled = bTTMcvfksRb.Enabled = qMkMci9gxZ8.Enabled = p2qMcRGNSTP.Enabled = KhyMcfTrS43.Enabled = WtWM87E4iCL.Enabled = RPVM8NSNqdF.Enabled = false;

            string strFileName = saveFileDialog.FileName;
            g9hMcFmZ4gA = "Export";
            kygMcwZxIqO.Text = "關鍵字匯出中，請稍後...";
            i8CM895bVsa.RunWorkerAsync(strFileName);
        }

        protected override void Dispose(bool disposing)
        {
            // The extra component is disposed only on an explicit dispose and only when it exists,
            // before the base form releases its own resources.
            if (disposing && (HkhMcAiRr40 != null))
            {
                HkhMcAiRr40.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
