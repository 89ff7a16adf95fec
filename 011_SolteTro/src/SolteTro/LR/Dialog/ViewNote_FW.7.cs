/*
 * Renders a selected note row as an HTML fragment and enables the dialog's commands to match that
 * row. ShowNote takes a DataRowView or null, sets the menu and button state from the row's
 * notetype, open_at, attach and result columns, then builds the markup section by section and
 * passes the finished string to j3u60Vuwve8. OpenNote takes the current row from whichever of two
 * tabs is selected and calls s9c60qhF0Um only when that row has an open_at value.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        private void ShowNote(object note)
        {
            DataRowView row = null;
            int i;
            ToolStripMenuItem item;
            StringBuilder sb = null;

            DataRow r = null;
            bool isemptydate = false;

            // With no note, six controls are disabled and the method returns before any HTML is
            // built, so j3u60Vuwve8 is not called and whatever it last received stays in place.
            if (note == null)
            {
                this.gOO60wJRIkN.Enabled = false;
                this.vGK60OiFZZa.Enabled = false;
                this.Vg760Clv46S.Enabled = false;
                this.z0L60brBMM5.Enabled = false;
                this.EuS602Xjpg7.Enabled = false;
                this.FJA60AZ6aIV.Enabled = false;
                return;
            }

            row = (DataRowView)note;

            // The last two menu items are skipped: with Count = 7 only items 0 to 4 are set. Each
            // item in that range must be a ToolStripMenuItem with a non-null Tag, or the cast
            // result or Tag.ToString() throws; an item is enabled only when its Tag text equals
            // the row's notetype text.
            for (i = 0; i < this.uja60lwXAcF.Items.Count - 2; i++)
            {
                item = this.uja60lwXAcF.Items[i] as ToolStripMenuItem;
                item.Enabled = (item.Tag.ToString() == row.Row["notetype"].ToString());
            }

            // A DBNull column value gives an empty string from ToString(), so a missing open_at
            // disables EuS602Xjpg7 exactly as OpenNote refuses such a row.
            this.EuS602Xjpg7.Enabled = !(row.Row["open_at"].ToString() == string.Empty);
            this.FJA60AZ6aIV.Enabled = row.Row["attach"].ToString() != "";
            this.vGK60OiFZZa.Enabled = row.Row["result"].ToString() != "";
            this.gOO60wJRIkN.Enabled = true;
            this.z0L60brBMM5.Enabled = true;
            // Unlike the row-driven buttons, this one follows the form-level flag rou6mwkCNQf.
            this.Vg760Clv46S.Enabled = this.rou6mwkCNQf;

            sb = new StringBuilder();
            sb.Append(@"&nbsp;<br />&nbsp;");

            // Rows.Find searches by primary key, so notekindtb needs one; when no row matches, the
            // type line is left out instead of failing.
            r = this.notekindtb.Rows.Find(row.Row["notetype"]);
            if (r != null)
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    this.pqd60Fyuqvw.Columns["notetype"].HeaderText + " : " + r[0].ToString() +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            sb.Append("<p>");
            // Title, writer, memo and place are HTML-encoded before insertion, while written_at
            // and the date columns are appended as their plain text.
            sb.Append(
                "<font size='2' face='Arial' color='5CB8BF'>" +
                Properties.Resources.NoteTitle + " : " +
                string.Concat(WebUtility.HtmlEncode(row.Row["title"].ToString()), " ") +
                @"<br /></font>");
            sb.Append(string.Concat(
                "<font size='2' face='Arial' color='5CB8BF'>",
                Properties.Resources.NoteWriter, " : ",
                WebUtility.HtmlEncode(row.Row["writer"].ToString()),
                @"<br /></font>"));
            sb.Append(string.Concat(
                "<font size='2' face='Arial' color='5CB8BF'>",
                Properties.Resources.NoteWrittenAt, " : ",
                row.Row["written_at"],
                @"<br /></font>"));
            sb.Append("</p>");

            isemptydate = row.Row["open_at"].ToString() == string.Empty;
            if (!isemptydate)
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='Blue' size='2' face='Arial'>" +
                    this.pqd60Fyuqvw.Columns["started"].HeaderText + " : " +
                    row.Row["open_at"].ToString() +
                    " &nbsp;&nbsp;~&nbsp;&nbsp;" +
                    row.Row["open_at"].ToString() +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            isemptydate = row.Row["close_at"].ToString() == string.Empty;
            if (!isemptydate)
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    Properties.Resources.NoteCompleted + " : " +
                    row.Row["close_at"].ToString() +
                    " &nbsp;&nbsp;~&nbsp;&nbsp;" +
                    row.Row["close_at"].ToString() +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            if (!(row.Row["url"].ToString() == string.Empty))
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    Properties.Resources.NoteLink + " : " +
                    Program.ToLink(row.Row["url"].ToString()) +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            // The memo is encoded first and only then has CRLF pairs turned into <br /> tags;
            // reversing the order would escape the inserted tags into visible text.
            if (!(row.Row["memo"].ToString() == string.Empty))
            {
                sb.Append(@"<p>&nbsp;<br />");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    Properties.Resources.NoteMemo + " : " +
                    WebUtility.HtmlEncode(row.Row["memo"].ToString()).Replace("\r\n", "<br />") +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            if (!(row.Row["place"].ToString() == string.Empty))
            {
                sb.Append(@"<p>&nbsp;<br />");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    this.CYv6mYrk6fW.HeaderText + " : " +
                    WebUtility.HtmlEncode(row.Row["place"].ToString()) +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            // Contents and result go through Program.ToHtml instead of WebUtility.HtmlEncode, and
            // each starts on its own line after the label.
            if (!(row.Row["contents"].ToString() == string.Empty))
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    Properties.Resources.NoteContents + " :<br />" +
                    Program.ToHtml(row.Row["contents"].ToString()) +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            if (row.Row["result"].ToString() != "")
            {
                sb.Append("<p>");
                sb.Append(
                    "<font color='6BA130' size='2' face='Arial'>" +
                    Properties.Resources.NoteResult + " :<br />" +
                    Program.ToHtml(row.Row["result"].ToString()) +
                    @"<br /></font>");
                sb.Append("</p>");
            }

            sb.Append(@"&nbsp;<br />");
            // The whole fragment, framed by the leading and trailing spacer markup, is handed over
            // in one call.
            j3u60Vuwve8(sb.ToString());
        }

        private void OpenNote(object sender, EventArgs e)
        {
            object current = null;

            // If neither of the two tabs is selected, current stays null and the method returns.
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                current = this.eAp60LCpQ7V.Current;
            else if (a6N6mS6i6XI.SelectedTab == XBr6mMXLEqt)
                current = YXb6mdfp7gE.Current;

            if (current == null)
                return;

            DataRowView noteRow = (DataRowView)current;
            bool isEmpty = false;

            // The same empty-text test as the EuS602Xjpg7 enablement, so a row without open_at is
            // ignored even if this handler is reached.
            isEmpty = noteRow.Row["open_at"].ToString() == string.Empty;

            if (isEmpty == true)
                return;

            // The row is not passed on; s9c60qhF0Um is called with no arguments.
            s9c60qhF0Um();
        }
    }
}
