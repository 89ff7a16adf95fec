/*
 * Builds HTML table fragments from tracking data and message rows, and drives the webTop browser
 * control: it restores body content after load, enables context-menu items from the current
 * selection, and prints, copies, saves or previews the page. MakeTrack1 parses a comma-separated
 * string of "ticks text" entries and MakeTrack2 reads DataRows. Both hand each entry to a
 * formatter along with the previous entry's date, which is DateTime.MinValue for the first entry.
 * MakeInfo1 copies one row's columns into fixed array slots for MakeInfoRow.
 * webTop_DocumentCompleted consumes HTML parked in webTop.Tag, so Tag must be set before the
 * document finishes loading.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data.SQLite;
using System.Web;

using mshtml;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns an empty string for null or empty input, with no row wrapper. When showborder is
        /// true and track already starts with "&lt;tr" (case-insensitive), the text is treated as
        /// ready markup and wrapped unchanged instead of being parsed.
        /// </summary>
        public static string MakeTrack1(string track, bool showborder)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            string[] array;
            DateTime date = System.DateTime.MinValue;

            if (String.IsNullOrEmpty(track))
            {
                return html.ToString();
            }

            if (showborder)
            {
                html.Append("<tr id=-1 fatherID=-9999>");
            }

            if (!showborder || !track.StartsWith("<tr", StringComparison.OrdinalIgnoreCase))
            {
                string current = "";
                DateTime currentdate;
                int splitPos;

                array = track.Split(new char[] { ',' });
                date = System.DateTime.MinValue;
                for (int j = 0; j < array.Length; j++)
                {
                    current = (string)array[j];
                    // Empty items, such as those left by a trailing or doubled comma, are skipped.
                    if (current.Length >= 1)
                    {
                        // Each item must be "<ticks> <text>", e.g. "638000000000000000 Opened"
                        // gives a DateTime of 638000000000000000 ticks and the text "Opened". An
                        // item with no space makes splitPos -1, so Substring throws
                        // ArgumentOutOfRangeException, and a non-numeric prefix makes
                        // Convert.ToInt64 throw FormatException.
                        splitPos = current.IndexOf(' ');
                        currentdate = new System.DateTime(Convert.ToInt64((current.Substring(0, splitPos))));
                        // Reusing track is harmless because the split array already holds all
                        // remaining items.
                        track = current.Substring(splitPos + 1);
                        track = FormatTrack(track, currentdate, date);

                        // Strips every "%1?" marker that is left in the formatted output.
                        if (track.IndexOf("%1?") > -1)
                        {
                            track = track.Replace("%1?", String.Empty);
                        }

                        html.Append(track);
                        // Carries this entry's date into the next FormatTrack call as its previous
                        // date.
                        date = currentdate;
                    }
                }
            }
            else
            {
                html.Append(track);
            }

            if (showborder)
            {
                html.Append("</tr>");
            }

            return html.ToString();
        }

        /// <summary>
        /// drs must not be null. Each row needs the COLLFROM, MAIL, NAME, COUNTER, LINKCOUNTER and
        /// LINKCLICKED columns, and an empty array yields only the optional wrapper.
        /// </summary>
        public static string MakeTrack2(DataRow[] drs, bool showborder)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();

            DataRow dr;
            DateTime date = System.DateTime.MinValue;

            if (showborder)
            {
                html.Append("<tr id=-1 fatherID=-9999>");
            }

            for (int j = 0; j < drs.Length; j++)
            {
                dr = (DataRow)drs[j];

                // A DBNull COLLFROM makes Convert.ToDateTime throw InvalidCastException.
                DateTime current = Convert.ToDateTime(dr["COLLFROM"]);

                // Slots 4 and 5 stay null. The text columns are HTML-encoded, but the two counters
                // are inserted as plain ToString output.
                string[] values = new string[7];
                values[0] = HttpUtility.HtmlEncode(dr["MAIL"].ToString());
                values[1] = HttpUtility.HtmlEncode(dr["NAME"].ToString());
                values[2] = dr["COUNTER"].ToString();
                values[3] = dr["LINKCOUNTER"].ToString();
                values[6] = HttpUtility.HtmlEncode(dr["LINKCLICKED"].ToString());

                html.Append(FormatTrackRow(values, current, date));
                date = current;
            }

            if (showborder)
            {
                html.Append("</tr>");
            }

            return html.ToString();
        }

        public static string MakeInfo1(DataRow dr)
        {
            string info = "";
            string from_name = null;
            string subject = null;
            string[] stats;
            string[] header;

            // subject and from_name stay null for DBNull, whereas the other columns become an
            // empty string through DBNull.ToString().
            if (!dr["subjectr"].Equals(DBNull.Value))
            {
                subject = dr["subjectr"].ToString();
            }

            if (!dr["FROMNAME"].Equals(DBNull.Value))
            {
                from_name = dr["FROMNAME"].ToString();
            }

            string sDate = dr["CREADOEL"].ToString();
            // CREADOEL is tried as a culture name, so "en-US" becomes "English (United States)".
            // Any value that is not a valid culture name throws, the exception is swallowed, and
            // the raw text is kept.
            try {
                System.Globalization.CultureInfo cultureInfo;
                cultureInfo = new System.Globalization.CultureInfo(sDate.Trim());
                sDate = cultureInfo.DisplayName;
            } catch {}

            // Slot 3 stays null and slots 4 to 6 are empty strings. MakeInfoRow reads these fixed
            // positions.
            stats = new String[18];

            stats[0] = dr["MD"].ToString();
            stats[1] = dr["SUBJECT"].ToString();
            stats[2] = dr["CID"].ToString();
            stats[4] = "";
            stats[5] = "";
            stats[6] = "";
            stats[7] = dr["TOWHO"].ToString();
            stats[8] = dr["TOTALMAILS"].ToString();
            stats[9] = sDate;
            stats[10] = dr["UNSUB"].ToString();
            stats[11] = dr["CONTACTID"].ToString();
            stats[12] = dr["NEWSID"].ToString();
            stats[13] = subject;
            stats[14] = dr["HTML"].ToString();
            stats[15] = dr["VIEWALL"].ToString();
            stats[16] = from_name;
            stats[17] = dr["email"].ToString();

            // A PREMAILER cell is added only when that column has text. The cell carries an arrow
            // image whose path is built from the current working directory, so it depends on where
            // the process was started.
            if (!String.IsNullOrEmpty(dr["PREMAILER"].ToString()))
            {
                header = new string[6];
                // info is still empty here, so header[0] adds nothing to the concatenation.
                header[0] = info;
                header[1] = "<td valign='middle' align='center'><b><img width=10 height=10 src=\"";
                header[2] = Environment.CurrentDirectory;
                header[3] = "\\Resources\\feedarrow2.gif\"></b></td><td valign='middle' align='left'>";
                header[4] = dr["PREMAILER"].ToString();
                header[5] = "</td>";
                info = String.Concat(header);
            }

            info = info + MakeInfoRow(stats, true, "", "");
            return info;
        }

        /// <summary>
        /// Turns off every formatting, clipboard and mode control and unchecks btnDesign, leaving
        /// the editor toolbar fully inactive.
        /// </summary>
        private void DisableToolbar()
        {
            cmbFontName.Enabled = false;
            cmbFontSize.Enabled = false;
            cmbFormat.Enabled = false;

            btnBold.Enabled = false;
            btnItalic.Enabled = false;
            btnUnderline.Enabled = false;
            button8.Enabled = false;
            button4.Enabled = false;
            button3.Enabled = false;
            button10.Enabled = false;
            button2.Enabled = false;
            btnAlign.Enabled = false;
            btnInsertLink.Enabled = false;
            btnCopy.Enabled = false;
            btnPaste.Enabled = false;

            btnEdit.Enabled = false;
            btnPreview.Enabled = false;
            btnSource.Enabled = false;
            btnDesign.Checked = false;
            btnDesign.Enabled = false;
        }

        private void webTop_DocumentCompleted(object a, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs b)
        {
            // Writes the pending HTML into the new body and clears Tag so that a later load does
            // not apply it again.
            if (webTop.Tag != null)
            {
                webTop.Document.Body.InnerHtml = webTop.Tag.ToString();
                webTop.Tag = null;
            }

            // The click handler is attached to the body of whichever document has just completed.
            webTop.Document.Body.Click += new HtmlElementEventHandler(webTopBody_Click);
        }

        private void webTop_txtContent_Shortcuts(object a, System.ComponentModel.CancelEventArgs b)
        {
            IHTMLDocument2 doc;
            IHTMLAnchorElement selected;
            IHTMLTxtRange tr;

            // Cancels the event when no document body exists yet, because the DOM calls below need
            // one.
            if (webTop.Document.Body == null)
            {
                b.Cancel = true;
                return;
            }

            doc = webTop.Document.DomDocument as IHTMLDocument2;

            selected = doc.activeElement as IHTMLAnchorElement;
            // Edit and remove link apply only when the focused element is an anchor.
            mnuEditLink.Enabled = mnuRemoveLink.Enabled = (selected != null);
            mnuFind.Enabled = mnuPrint.Enabled = !String.IsNullOrEmpty(webTop.Document.Body.InnerText);

            // Copy needs a non-empty selection. Select all is disabled once the selection already
            // equals the whole body text.
            tr = doc.selection.createRange() as IHTMLTxtRange;
            mnuCopy.Enabled = !String.IsNullOrEmpty(tr.text);
            mnuSelectAll.Enabled = tr.text != webTop.Document.Body.InnerText;
        }

        private void webTop_Click(object sender, System.EventArgs e)
        {
            // Runs the browser's own Print command on the loaded document.
            webTop.Document.ExecCommand("Print", false, null);
        }

        private void webTop_txtContent_Click(object a, System.EventArgs b)
        {
            // Sends Ctrl+C to whichever control has focus, which relies on focus still being in
            // the browser.
            SendKeys.Send("^c");
        }

        private void btnSaveTxt_Click(object sender, System.EventArgs e)
        {
            string nfile;

            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

                saveFileDialog.InitialDirectory = Application.StartupPath;
                // The default file is "<user name>.html" in the application's startup folder.
                saveFileDialog.FileName = Environment.UserName + ".html";

                System.IO.StreamWriter f;

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // lets the user define the filename
                    f = new StreamWriter(saveFileDialog.FileName);
                    nfile = webTop.Document.Body.OuterHtml;
                    // The title is written as plain text directly before the body's outer HTML,
                    // and no html or head element surrounds them. Any I/O error is shown in a
                    // message box.
                    f.Write(webTop.DocumentTitle);
                    f.Write(nfile);
                    f.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnViewOurGridXtraReport_Click(object sender, EventArgs e)
        {
            // Opens the WebBrowser control's built-in print preview for the current page.
            webTop.ShowPrintPreviewDialog();
        }
    }
}
