/*
 * Handles the reservation form's menu, grid and embedded-browser events: changing a reservation's
 * status, formatting grid cells, opening dialogs, exporting a date range and acting on the
 * browser's document. Status change and export both set the shared act string and call SeeS1UNoWmG
 * before starting the x7aSuSwtdjI background worker with an object array of arguments. Grid status
 * codes are turned into text through GetStringForStatus, which looks them up in TBReserveStatus.
 * The browser handlers read the focused element and the selection from rhoSukL1PSN's DOM.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Web;
using System.Web.Services;

using System.Data.SQLite;

using SolteTro;
using SolteTro.LR;

using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace SolteTro.LR.Reserve
{
    public partial class frmReserve : Form
    {
        private void ChangeStatus_Click(object sender, EventArgs e)
        {
            DataRowView row;
            Int32 RecID;
            Int32 RStatus;
            Hashtable reserveinfo;
            frmChangeStatus form;

            // Current is null when the binding source has no selected row, so there is nothing to
            // change.
            if (jVGSuI5vvn2.Current == null)
            {
                return;
            }
            row = (DataRowView)jVGSuI5vvn2.Current;
            RecID = Convert.ToInt32(row[Var.FIELD_ids]);
            form = new frmChangeStatus();
            RStatus = Convert.ToInt32(row[Var.FIELD_status]);
            form.Status = RStatus;
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // An unchanged status skips the save: for example, if the row holds 2 and the dialog
            // returns 2, the worker is never started.
            if (RStatus == form.Status)
            {
                return;
            }
            reserveinfo = new Hashtable();
            NVXSu6gphTt.Text = "Saving...";
            reserveinfo.Add(Var.FIELD_ids, RecID);
            reserveinfo.Add(Var.FIELD_status, form.Status);
            // Each status change is stamped with the time from Util.getTime2 alongside the id and
            // new status.
            reserveinfo.Add(Var.FIELD_systemAppointDateTime, Util.getTime2());
            // act is set before RunWorkerAsync, and the worker receives a one-element array
            // holding the hashtable.
            act = "changeStatus";
            SeeS1UNoWmG();
            x7aSuSwtdjI.RunWorkerAsync(new object[] { reserveinfo });
        }

        private void ReserveGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string column = Av1SuTdaMZW.Columns[e.ColumnIndex].DataPropertyName;

            if (column == Var.FIELD_status)
            {
                // Null values and codes of zero or less are left as they are, so only positive
                // codes are translated; for example, 3 is shown as the text GetStringForStatus(3)
                // finds.
                if (e.Value == null || int.Parse(e.Value.ToString()) <= 0)
                {
                    return;
                }
                e.Value = GetStringForStatus(Convert.ToInt32(e.Value));
            }
            else if (column == "reserveTime")
            {
                if (e.Value == null || int.Parse(e.Value.ToString()) <= 0)
                {
                    return;
                }
                // The value is shown in year-month-day order with a 24-hour clock.
                e.Value = Convert.ToDateTime(e.Value).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        private void Setting_Click(object sender, EventArgs e)
        {
            frmRSetting form = new frmRSetting();
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
        }

        private void View_Click(object sender, EventArgs e)
        {
            DataRowView row;
            frmView form;

            // Casting a null Current yields null, so the check below also covers an empty grid.
            row = (DataRowView)jVGSuI5vvn2.Current;
            if (row == null)
            {
                return;
            }
            form = new frmView();
            // The dialog gets both the record id and the ids field as strings.
            form.Rid = row[Var.FIELD_recordId].ToString();
            form.ID = row[Var.FIELD_ids].ToString();
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
        }

        private void Export_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog;

            // The export is refused while the worker is running another job, since a
            // BackgroundWorker cannot start twice at once.
            if (x7aSuSwtdjI.IsBusy)
            {
                return;
            }
            dialog = new SaveFileDialog();
            dialog.Filter = "xlsx files|*.xlsx";
            // The suggested file name embeds the start and end picker dates in yyyy-MM-dd form.
            dialog.FileName = "Live Reservation " + aDJS1waROb9.Value.ToString("yyyy-MM-dd") + " - " + SS0S1liQqhr.Value.ToString("yyyy-MM-dd") + ".xlsx";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            NVXSu6gphTt.Text = "Exporting...";
            SeeS1UNoWmG();
            act = "WorkMacTask";
            // The worker arguments are, in order: range start, range end, e9CS1Rj3e9W and the
            // chosen file path.
            x7aSuSwtdjI.RunWorkerAsync(new object[] { aDJS1waROb9.Value, SS0S1liQqhr.Value, e9CS1Rj3e9W, dialog.FileName });
        }

        private void BrowserMenu_Opening(object sender, CancelEventArgs e)
        {
            mshtml.IHTMLDocument2 doc;
            mshtml.IHTMLAnchorElement link;
            mshtml.IHTMLTxtRange range;
            bool enabled;

            // With no body loaded there is nothing to act on, so cancelling the event keeps the
            // menu from opening.
            if (rhoSukL1PSN.Document.Body == null)
            {
                e.Cancel = true;
                return;
            }

            doc = rhoSukL1PSN.Document.DomDocument as mshtml.IHTMLDocument2;
            link = doc.activeElement as mshtml.IHTMLAnchorElement;

            // The two link items are enabled only when the focused element is an anchor.
            enabled = (link != null);
            s2aS5ZMl9Gv.Enabled = enabled;
            kODS57AwbMV.Enabled = enabled;

            // The two text items need non-empty body text.
            enabled = !string.IsNullOrEmpty(rhoSukL1PSN.Document.Body.InnerText);
            qGuS5k0NPey.Enabled = enabled;
            T2lS5jREYCR.Enabled = enabled;

            range = doc.selection.createRange() as mshtml.IHTMLTxtRange;
            // One item needs a non-empty selection, while the next is disabled once the selection
            // already equals the whole body text.
            WQAS5xagleG.Enabled = !string.IsNullOrEmpty(range.text);
            Ei9S5P3Nwcw.Enabled = range.text != rhoSukL1PSN.Document.Body.InnerText;
        }

        private void CopyLink_Click(object sender, EventArgs e)
        {
            mshtml.IHTMLDocument2 doc;
            mshtml.IHTMLAnchorElement link;

            if (rhoSukL1PSN.Document.Body != null)
            {
                doc = rhoSukL1PSN.Document.DomDocument as mshtml.IHTMLDocument2;
                link = doc.activeElement as mshtml.IHTMLAnchorElement;
                // An href equal to exactly "javascript" is not copied.
                if (link == null || link.href == "javascript")
                {
                    return;
                }
                Clipboard.SetText(link.href);
            }
        }

        private void OpenLink_Click(object sender, EventArgs e)
        {
            mshtml.IHTMLDocument2 doc;
            mshtml.IHTMLAnchorElement link;

            if (rhoSukL1PSN.Document.Body != null)
            {
                doc = rhoSukL1PSN.Document.DomDocument as mshtml.IHTMLDocument2;
                link = doc.activeElement as mshtml.IHTMLAnchorElement;
                if (link != null)
                {
                    // Process.Start opens the href with the shell's default handler.
                    System.Diagnostics.Process.Start(link.href);
                }
            }
        }

        private void Screenshot_Click(object sender, EventArgs e)
        {
            Control_Library.Shot("Reservation");
        }

        private void Print_Click(object sender, EventArgs e)
        {
            // The Print command opens the browser control's own print flow for the loaded
            // document.
            rhoSukL1PSN.Document.ExecCommand("Print", false, null);
        }

        private void SaveHtml_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog;
            StreamWriter writer;
            string documentText;

            try
            {
                dialog = new SaveFileDialog();
                dialog.FileName = "Reservation.html";
                dialog.Filter = "html files|*.html;*.htm";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The file gets the document title on its first line, then the body's inner HTML;
                // any failure in the dialog, file or write is logged through ErrLog rather than
                // raised.
                writer = File.CreateText(dialog.FileName);
                documentText = rhoSukL1PSN.Document.Body.InnerHtml;
                writer.WriteLine(rhoSukL1PSN.DocumentTitle);
                writer.WriteLine(documentText);
                writer.Close();
            }
            catch (Exception ex)
            {
                Control_Library.ErrLog(ex.Message);
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            rhoSukL1PSN.GoSearch();
        }

        private void AppointmentState_Click(object sender, EventArgs e)
        {
            frmAppointmentState form = new frmAppointmentState();
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // On OK, JqfSu4vEw0y is clicked in code so that its handler runs again.
            JqfSu4vEw0y.PerformClick();
        }

        /// <summary>
        /// Selects rows of TBReserveStatus whose ReserveState equals the code and returns the
        /// second column of the first match as text; when nothing matches, Var.NO is returned.
        /// </summary>
        public string GetStringForStatus(int status)
        {
            string result;
            // Builds a filter expression such as "ReserveState=3" over the status table.
            DataRow[] theRow = TBReserveStatus.Select("ReserveState=" + status);
            if (theRow.Length <= 0)
            {
                result = Var.NO;
            }
            else
            {
                // Only the first matching row is used, and column index 1 is taken as the display
                // text.
                result = theRow[0][1].ToString();
            }
            return result;
        }

    }
}
