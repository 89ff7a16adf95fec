/*
 * Event handlers for a dialog that lists notes, shows the selected row as an HTML summary, and
 * runs either a search or a send on the background worker Ycd6YOwSho8. A selection change on
 * bOL6Yfke8Xw rebuilds the summary and toggles q436YoLYAER. The search and send handlers disable
 * controls, reset the progress bar mMw6YRk0yli, store the operation name in E9A6YsdkFnC and pass
 * string arguments to the worker. A search starts as soon as the form is shown, and both close
 * paths ask a running worker to cancel.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_SendNote : Form
    {
        private void bOL6Yfke8Xw_CurrentChanged(object sender, EventArgs e)
        {
            // The summary is cleared first, so an earlier row's summary is not left on screen when
            // the selection becomes empty.
            Uex6YFC4uS7("");

            object item = bOL6Yfke8Xw.Current;
            // With no current row there is nothing to send, so q436YoLYAER stays disabled.
            if (item == null)
            {
                q436YoLYAER.Enabled = false;
                return;
            }
            q436YoLYAER.Enabled = true;

            DataRowView drView = (DataRowView)item;
            StringBuilder html = new StringBuilder();
            html.Append("<table>");

            html.Append("<tr>");
            html.Append("<td><b>" + "Thông tin" + "</b></td>");
            html.Append("</tr>");

            html.Append("<tr>");
            // The title and notes come from data and are HTML-encoded; the labels and the status
            // text are fixed strings and are inserted as they are.
            html.Append(string.Concat("<td><b>", "Tiêu đề", "</b></td><td>", WebUtility.HtmlEncode(drView.Row["cTitle"].ToString()), "</td>"));
            html.Append("</tr>");

            html.Append("<tr>");
            html.Append("<td><b>" + "Trạng thái" + "</b></td><td>" + GetStatusText(drView.Row["cStatus"].ToString()) + "</td>");
            html.Append("</tr>");

            // A DBNull note converts to an empty string, so a null note and an empty note both
            // skip their row.
            if (drView.Row["cNote1"].ToString() != string.Empty)
            {
                html.Append("<tr>");
                html.Append("<td><i>" + "Ghi chú 1" + "</i></td><td>" + WebUtility.HtmlEncode(drView.Row["cNote1"].ToString()) + "</td>");
                html.Append("</tr>");
            }

            if (drView.Row["cNote2"].ToString() != string.Empty)
            {
                html.Append("<tr>");
                html.Append("<td><i>" + "Ghi chú 2" + "</i></td><td>" + WebUtility.HtmlEncode(drView.Row["cNote2"].ToString()) + "</td>");
                html.Append("</tr>");
            }

            if (drView.Row["cNote3"].ToString() != string.Empty)
            {
                html.Append("<tr>");
                html.Append("<td><i>" + "Ghi chú 3" + "</i></td><td>" + WebUtility.HtmlEncode(drView.Row["cNote3"].ToString()) + "</td>");
                html.Append("</tr>");
            }

            html.Append("</table>");
            Uex6YFC4uS7(html.ToString());
        }

        private string GetStatusText(string value)
        {
            string text;
            // Only the exact string "1" counts as done; any other value, including an empty one,
            // gives the not-done text.
            if (value != "1")
            {
                text = "Chưa xong";
            }
            else
            {
                text = "Đã xong";
            }
            return text;
        }

        private void Btn_Search_Click(object sender, EventArgs e)
        {
            Tx96YlecW2H.Text = "";

            // These controls stay disabled while the worker runs, which keeps a second run from
            // being started on top of this one.
            m8j6YrJuVGD.Enabled = q436YoLYAER.Enabled = false;
            ynY6Yi5YCBd.Enabled = false;
            mMw6YRk0yli.Value = 0;
            mMw6YRk0yli.Visible = true;
            // This run is tagged "Search". The worker receives both DateTime values as their Ticks
            // in decimal text, so DateTime.MinValue arrives as "0".
            E9A6YsdkFnC = "Search";

            // Thực thi Background Worker
            Ycd6YOwSho8.RunWorkerAsync(new string[] {
                BJB6YCnuTVY.Value.Ticks.ToString(),
                Xf46YWYInxd.Value.Ticks.ToString()
            });
        }

        private void Btn_Send_Click(object sender, EventArgs e)
        {
            object item = bOL6Yfke8Xw.Current;
            if (item == null)
            {
                return;
            }
            DataRowView drView = (DataRowView)item;

            // Hỏi xem có muốn hiển thị thông báo không
            DialogResult validate = MessageBox.Show(
                    this,
                    "Sẽ hiển thị thông báo ở máy bạn và máy anh chị bán hàng, OK ?",
                    "Thông báo",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            // Any answer other than Yes cancels the send, and No is the default button.
            if (validate != DialogResult.Yes)
            {
                return;
            }

            mMw6YRk0yli.Value = 0;
            mMw6YRk0yli.Visible = true;
            rcl6Yzf8nHr.Enabled = true;
            Tx96YlecW2H.Text = "Đang gửi...";
            m8j6YrJuVGD.Enabled = q436YoLYAER.Enabled = false;
            // This run is tagged "Send". The worker receives only the row's cRequestUser value,
            // which is read before the row is deleted.
            E9A6YsdkFnC = "Send";

            Ycd6YOwSho8.RunWorkerAsync(new string[] {
                drView.Row["cRequestUser"].ToString()
            });
            // The row is removed from the list straight away, while the send is still running.
            drView.Delete();
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            // CancelAsync only requests cancellation. The loop then pumps messages until the
            // worker has actually finished, so its completion handling can run before Close.
            if (Ycd6YOwSho8.IsBusy)
            {
                Ycd6YOwSho8.CancelAsync();
            }
            while (Ycd6YOwSho8.IsBusy)
            {
                Application.DoEvents();
            }
            Close();
        }

        private void Frm_SendNote_Shown(object sender, EventArgs e)
        {
            // This runs the click handler of m8j6YrJuVGD once the form is visible.
            m8j6YrJuVGD.PerformClick();
        }

        private void ynY6Yi5YCBd_DoubleClick(object sender, EventArgs e)
        {
            pfy6YegdQx3();
        }

        private void ynY6Yi5YCBd_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row, so a header click clears the current cell. Any other
            // row moves bOL6Yfke8Xw to that index, which raises CurrentChanged when the position
            // changes.
            if (e.RowIndex <= -1)
            {
                ynY6Yi5YCBd.CurrentCell = null;
            }
            else
            {
                bOL6Yfke8Xw.Position = e.RowIndex;
            }
        }

        private void Frm_SendNote_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unlike Btn_Close_Click, this handler requests cancellation and pumps messages once,
            // but it does not wait for the worker to stop.
            if (Ycd6YOwSho8.IsBusy)
            {
                Ycd6YOwSho8.CancelAsync();
                Application.DoEvents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // xCn6Y2j7CaM is disposed only on an explicit Dispose call, not on the finalizer path.
            if (disposing && xCn6Y2j7CaM != null)
            {
                xCn6Y2j7CaM.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
