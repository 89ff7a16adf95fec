/*
 * Handles three interactions on the note-viewing form: edits in the grid's ctype column, the step
 * that follows sending a note by email, and refreshing the menus and HTML-like tooltip for the
 * current note. All three work on the same note rows. Those rows come from i2tqDq4ovhL.Notes,
 * which is reached through the lsGqC3dfver binding and shown in the pcAqCRKYonQ grid.
 * AfterSendEmail changes a row's uploadtime text. It then locks the form and hands the save to the
 * MxHqCDYCFtq background worker.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using LiveReception;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        private void workbook_CellChange(object a, DataGridViewCellEventArgs b)
        {
            // A row index of -1 means the header cell changed, which has no value to read.
            if (b.RowIndex == -1)
                return;
            if (pcAqCRKYonQ.Columns[b.ColumnIndex].Name != "ctype")
                return;
            string value = pcAqCRKYonQ.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToString();
            // Blank type text is skipped, so UpdateNoteType runs only when the ctype cell holds a
            // value.
            if (!IsEmptyText(value))
                UpdateNoteType();
        }

        public void AfterSendEmail(int noteid, string note)
        {
            // This looks up the note by primary key. An unknown id returns null, and the method
            // then leaves the row and the form untouched.
            System.Data.DataRow dr = i2tqDq4ovhL.Notes.FindByid(noteid);
            if (dr == null) return;
            // The new entry is appended to the existing uploadtime text, so earlier send records
            // stay in front of it.
            dr["uploadtime"] = dr["uploadtime"] + GetText(181826) + CurrentUserName() + GetText(176824) + TimeText(CurrentTime()) + GetText(181948) + note + GetText(181958);
            // The progress bar restarts at zero. Together with the loading caption, it shows that
            // the worker is busy.
            mYQqCwlBRr6.Value = 0;
            mYQqCwlBRr6.Visible = true;
            tE2qDSVatlc.Enabled = true;
            J0QqCOqMHVn.Text = LoadingText();
            // These controls and the grid are disabled here. Nothing in this method enables them
            // again.
            this.oU4qDMKTV0r.Enabled = this.VlrqDEGJkUH.Enabled = this.wwVqD9aNNp9.Enabled = this.sU9qCrp2B89.Enabled = this.ijbqCovog16.Enabled = this.TgYqCplC3Yy.Enabled = this.N9FqCzUpTuX.Enabled = this.iKvqCfI2SRe.Enabled = false;
            pcAqCRKYonQ.Enabled = false;
            // The field name is stored before the worker starts, so it is already set for the
            // whole run.
            yBGqDu6hWrk = "uploadtime";
            // The worker receives four strings in this order: note id, lastupdate as ticks, a
            // fixed text, and the new uploadtime value. RunWorkerAsync throws if the worker is
            // still busy.
            MxHqCDYCFtq.RunWorkerAsync(new string[] { dr["id"].ToString(), Convert.ToDateTime(dr["lastupdate"]).Ticks.ToString(), GetText(16558), dr["uploadtime"].ToString() });
        }

        #region Event as Function

        private void OnHeadCellRightClick(object a, EventArgs b)
        {
            // The tip is cleared first, so an early return when no row is current leaves no stale
            // tip behind.
            SetNoteTip("");
            object newrow = lsGqC3dfver.Current;
            if (newrow == null)
            {
                this.oU4qDMKTV0r.Enabled = this.VlrqDEGJkUH.Enabled = this.wwVqD9aNNp9.Enabled = this.ijbqCovog16.Enabled = this.TgYqCplC3Yy.Enabled = this.N9FqCzUpTuX.Enabled = false;
                return;
            }
            DataRowView noterow = (DataRowView)newrow;

            // The last two drop-down items are outside the loop, so their check state is never
            // changed. Each other item is checked only if its Tag text equals the row's kind
            // value.
            for (int id = 0; id < HwRqDcgfL0K.DropDownItems.Count - 2; id++)
            {
                System.Windows.Forms.ToolStripMenuItem kindItem = HwRqDcgfL0K.DropDownItems[id] as System.Windows.Forms.ToolStripMenuItem;
                kindItem.Checked = kindItem.Tag.ToString() == noterow.Row[GetText(25808)].ToString();
            }

            // Each command is enabled only when the field it uses is non-empty. wwVqD9aNNp9
            // instead follows the gaQqD5AmccH flag.
            TgYqCplC3Yy.Enabled = noterow.Row[GetText(175406)].ToString() != string.Empty;
            N9FqCzUpTuX.Enabled = noterow.Row[GetText(33538)].ToString() != "";
            VlrqDEGJkUH.Enabled = noterow.Row["uploadtime"].ToString() != "";
            this.oU4qDMKTV0r.Enabled = this.ijbqCovog16.Enabled = true;
            wwVqD9aNNp9.Enabled = gaQqD5AmccH;

            StringBuilder tool = new StringBuilder();
            tool.Append(GetText(182088));
            // Rows.Find searches notekindtb by its primary key. The kind section is added only
            // when a matching kind row exists.
            DataRow kindrow = notekindtb.Rows.Find(noterow.Row[GetText(25808)]);
            if (kindrow != null)
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + pcAqCRKYonQ.Columns[GetText(25808)].HeaderText + GetText(182466) + kindrow[0].ToString() + GetText(65650));
                tool.Append(GetText(182532));
            }
            tool.Append(GetText(182352));
            tool.Append(GetText(182550) + CaptionText1() + GetText(182624) + FormatValue(noterow.Row["lastupdate"], GetText(2876)) + GetText(65650));
            tool.Append(GetText(182550) + CaptionText2() + GetText(182624) + noterow.Row[GetText(20844)] + GetText(65650));
            tool.Append(GetText(182550) + CaptionText3() + GetText(182624) + noterow.Row[GetText(175324)] + GetText(65650));
            tool.Append(GetText(182532));

            // Each optional section below appears only when its field is non-empty. Each one uses
            // the same opening and closing fragments around a caption and a value.
            if (noterow.Row[GetText(175406)].ToString() != string.Empty)
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + pcAqCRKYonQ.Columns["ctype"].HeaderText + GetText(182690) + noterow.Row[GetText(175406)].ToString() + GetText(182742) + noterow.Row[GetText(175406)].ToString() + GetText(182828));
                tool.Append(GetText(182532));
            }
            if (noterow.Row[GetText(175652)].ToString() != string.Empty)
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + CaptionText4() + GetText(182864) + noterow.Row[GetText(175652)].ToString() + GetText(182742) + noterow.Row[GetText(175652)].ToString() + GetText(182828));
                tool.Append(GetText(182532));
            }
            if (noterow.Row[GetText(175484)].ToString() != string.Empty)
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + CaptionText5() + GetText(182624) + ConvertText(noterow.Row[GetText(175484)].ToString()) + GetText(65650));
                tool.Append(GetText(182532));
            }
            if (noterow.Row[GetText(33760)].ToString() != string.Empty)
            {
                tool.Append(GetText(182902));
                // The replacement is applied to this field's text before it is added to the tip.
                tool.Append(GetText(182368) + CaptionText6() + GetText(182624) + noterow.Row[GetText(33760)].ToString().Replace(GetText(26488), GetText(0)) + GetText(65650));
                tool.Append(GetText(182532));
            }
            if (noterow.Row[GetText(175114)].ToString() != string.Empty)
            {
                tool.Append(GetText(182902));
                tool.Append(GetText(182368) + c5CqDyepXxR.HeaderText + GetText(182624) + noterow.Row[GetText(175114)].ToString() + GetText(65650));
                tool.Append(GetText(182532));
            }
            if (noterow.Row[GetText(126596)].ToString() != string.Empty)
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + CaptionText7() + GetText(182916) + EncodeText(noterow.Row[GetText(126596)].ToString()) + GetText(65650));
                tool.Append(GetText(182532));
            }
            if (noterow.Row["uploadtime"].ToString() != "")
            {
                tool.Append(GetText(182352));
                tool.Append(GetText(182368) + CaptionText8() + GetText(182916) + EncodeText(noterow.Row["uploadtime"].ToString()) + GetText(65650));
                tool.Append(GetText(182532));
            }
            // The closing fragment ends the markup, and then the whole text becomes the note tip.
            tool.Append(GetText(164850));
            SetNoteTip(tool.ToString());
        }
        #endregion

    }
}
