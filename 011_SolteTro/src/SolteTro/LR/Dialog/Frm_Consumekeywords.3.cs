/*
 * Handlers for adding, editing and deleting rows of table 0 in OFGMcoeWvvu through the
 * Frm_ConsumeKeyEdit dialog, plus starting a background search and animating its progress bar.
 * After each change to the table, the handlers rebuild one flat string from every row's columns
 * after column 0 and store it in CaHMcL5p7QM under "消込重複鍵". The search handler checks CaHMcL5p7QM
 * against r1TMcs0AkAy, locks the UI and starts the worker i8CM895bVsa. The timer then moves the
 * bar through AdvanceProgress.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using LiveReception.LR;
using LiveReception.LR.code;
using LiveReception.LR.DS;
using LiveStation.LIB;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_Consumekeywords : Form
    {
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Frm_ConsumeKeyEdit frm_ConsumeKeyEdit = new Frm_ConsumeKeyEdit(false);
            frm_ConsumeKeyEdit.Text = "";
            // The new row stays detached until the dialog returns OK, so cancelling leaves the
            // table unchanged.
            DataRow dataRow = OFGMcoeWvvu.Tables[0].NewRow();
            frm_ConsumeKeyEdit.EditRow = dataRow;
            DataTable dataTable = OFGMcoeWvvu.Tables[0];
            frm_ConsumeKeyEdit.ConsumeKeyTable = dataTable;
            if (frm_ConsumeKeyEdit.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            OFGMcoeWvvu.Tables[0].Rows.Add(dataRow);
            // Each row contributes every column after column 0, trimmed and followed by a space,
            // then a comma. For example, rows (1,"A","B") and (2,"C","D") give "A B ,C D ," and
            // then "A B ,C D " once the trailing comma is cut. An empty table stores "".
            char value = ' ';
            string text = "";
            foreach (DataRow row in OFGMcoeWvvu.Tables[0].Rows)
            {
                for (int num = 1; num < row.ItemArray.Length; num++)
                {
                    text = text + row[num].ToString().Trim() + value;
                }
                text = text + ",";
            }
            if (text.EndsWith(","))
            {
                CaHMcL5p7QM["消込重複鍵"] = text.Substring(0, text.Length - 1);
            }
            else
            {
                CaHMcL5p7QM["消込重複鍵"] = text;
            }
            // Moves the binding source onto the row just added, matched by its "index" value.
            int m = eXbMcrLqCCX.Find("index", dataRow["index"].ToString());
            eXbMcrLqCCX.Position = m;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Frm_ConsumeKeyEdit frm_ConsumeKeyEdit;
            if (eXbMcrLqCCX.Current == null)
            {
                return;
            }
            // The key is read from the first cell of the first selected grid row. Rows.Find needs
            // table 0 to have a primary key on that value.
            int index = int.Parse(I1lMcWKr1R7.SelectedRows[0].Cells[0].Value.ToString());
            frm_ConsumeKeyEdit = new Frm_ConsumeKeyEdit(true);
            frm_ConsumeKeyEdit.Text = "";
            DataRow dataRow = OFGMcoeWvvu.Tables[0].Rows.Find(index);
            // The dialog receives the existing row itself, so no Rows.Add follows a successful
            // edit.
            frm_ConsumeKeyEdit.EditRow = dataRow;
            DataTable dataTable = OFGMcoeWvvu.Tables[0];
            frm_ConsumeKeyEdit.ConsumeKeyTable = dataTable;
            if (frm_ConsumeKeyEdit.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            char value = ' ';
            string text = "";
            foreach (DataRow row in OFGMcoeWvvu.Tables[0].Rows)
            {
                for (int num = 1; num < row.ItemArray.Length; num++)
                {
                    text = text + row[num].ToString().Trim() + value;
                }
                text = text + ",";
            }
            if (text.EndsWith(","))
            {
                CaHMcL5p7QM["消込重複鍵"] = text.Substring(0, text.Length - 1);
            }
            else
            {
                CaHMcL5p7QM["消込重複鍵"] = text;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (eXbMcrLqCCX.Current == null)
                {
                    return;
                }
                if (DialogResult.OK != MessageBox.Show("選択した訂正キーを削除します。", "", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                {
                    return;
                }
                // Delete only marks each row. AcceptChanges below removes the marked rows, so the
                // rebuild loop never reads fields of a deleted row, which would throw.
                foreach (DataGridViewRow dataGridViewRow in I1lMcWKr1R7.SelectedRows)
                {
                    int index = int.Parse(dataGridViewRow.Cells[0].Value.ToString());
                    OFGMcoeWvvu.Tables[0].Rows.Find(index).Delete();
                }
                OFGMcoeWvvu.AcceptChanges();
                char value = ' ';
                string text = "";
                foreach (DataRow dataRow in OFGMcoeWvvu.Tables[0].Rows)
                {
                    for (int num2 = 1; num2 < dataRow.ItemArray.Length; num2++)
                    {
                        text = text + dataRow[num2].ToString().Trim() + value;
                    }
                    text = text + ",";
                }
                if (text.EndsWith(","))
                {
                    CaHMcL5p7QM["消込重複鍵"] = text.Substring(0, text.Length - 1);
                }
                else
                {
                    CaHMcL5p7QM["消込重複鍵"] = text;
                }
            }
            catch (Exception ex)
            {
                CommonProcess.ErrorProcess(ex.Message);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            int num = 0;
            // Counts the keys whose value in CaHMcL5p7QM equals the value under the same key in
            // r1TMcs0AkAy. If no key matches, the search is refused.
            foreach (DictionaryEntry dictionaryEntry in CaHMcL5p7QM)
            {
                string text2 = CaHMcL5p7QM[dictionaryEntry.Key].ToString();
                string text = r1TMcs0AkAy[dictionaryEntry.Key].ToString();
                if (text2 == text)
                {
                    num++;
                }
            }
            if (num == 0)
            {
                MessageBox.Show("検索条件を入力してください。", "");
                return;
            }
            try
            {
                DataRow[] array =
                    OFGMcoeWvvu.Tables[0].Select("", "index asc", DataViewRowState.CurrentRows);
                // The search is cancelled when the current rows sorted by index number more than
                // 400.
                if (array.Length > 400)
                {
                    MessageBox.Show("１００件以上のデータを処理しようとしています。", "");
                    return;
                }
                OFGMcoeWvvu.AcceptChanges();
                // The buttons and the grid stay disabled while the worker runs, and the progress
                // bar is reset to 0.
                RPVM8NSNqdF.Enabled = false;
                WtWM87E4iCL.Enabled = false;
                KhyMcfTrS43.Enabled = false;
                p2qMcRGNSTP.Enabled = false;
                qMkMci9gxZ8.Enabled = false;
                bTTMcvfksRb.Enabled = false;
                I1lMcWKr1R7.Enabled = false;
                kygMcwZxIqO.Text = "";
                JjOMclM6Bmj.Visible = true;
                JjOMclM6Bmj.Value = 0;
                g9hMcFmZ4gA = "検索中キャンセル可";
                vexMczgBiuY.Enabled = true;
                // If the worker is already busy, RunWorkerAsync throws, and the catch below
                // reports the error.
                i8CM895bVsa.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                CommonProcess.ErrorProcess(ex.Message);
            }
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            AdvanceProgress();
        }

        private void AdvanceProgress()
        {
            // The step shrinks as the bar fills: 5.2 below 65, 1.6 below 85, 0.2 below 95 and 0.04
            // below 100. For example, from 0 it takes 13 ticks to reach 67.6, which is shown as
            // 68. Once the bar reaches 100 the method stops changing anything.
            if (JjOMclM6Bmj.Value < 65)
            {
                LYOMc2DbkBD += 5.2;
            }
            else if (JjOMclM6Bmj.Value < 85)
            {
                LYOMc2DbkBD += 1.6;
            }
            else if (JjOMclM6Bmj.Value < 95)
            {
                LYOMc2DbkBD += 0.2;
            }
            else if (JjOMclM6Bmj.Value < 100)
            {
                LYOMc2DbkBD += 0.04;
            }
            else
            {
                return;
            }
            // The accumulator is rounded by Convert.ToInt32 and copied to the bar only while it is
            // at most 100, so the bar never goes past its maximum.
            if (LYOMc2DbkBD <= 100)
            {
                JjOMclM6Bmj.Value = Convert.ToInt32(LYOMc2DbkBD);
            }
        }
    }
}
