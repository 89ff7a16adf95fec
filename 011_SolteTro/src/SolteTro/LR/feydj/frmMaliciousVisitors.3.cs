/*
 * Sets up a form that shows HTML in a browser control and lets the user choose a date range with
 * two date pickers added to a tool strip. The constructor applies the global font and icon, builds
 * the first page from a '|'-separated font list, and sets the default range from the SearchMonths
 * option up to today. dt_ValueChanged keeps the end date from falling before the start date. The
 * Html property cleans incoming markup before putting it into the loaded document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SQLite;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        public frmMaliciousVisitors()
        {
            iZUSM3AoycS = null;
            dl5ScuVCVHU = "";
            qReSc5OTdYZ = new Hashtable();
            xE6ScBQMQK9 = 0d;
            InitializeComponent();
            this.Font = NGlobalDB.gFormFont;
            this.Icon = NGlobalDB.gFormIcon;

            // Indices 0 to 5 are read below, so the page is built only when the split yields at
            // least six entries.
            string[] fonts = uu.galileo.data.fonts.Split(new char[] { '|' });
            if (fonts.Length > 5)
            {
                string fontName = this.Font.Name;
                string html = string.Concat(new string[] {
                    "", NGlobalDB.gHtmlHead, "", NGlobalDB.gHtmlStyle, "",
                    fontName, "", fontName, "", fontName, "", fontName, "", fonts[4],
                    "", fontName, "", fonts[1],
                    "", fontName, "", fonts[0],
                    "", fontName, "", fonts[3],
                    "", fontName, "", fonts[2],
                    "", fontName, "", fonts[3],
                    "", fontName, "", fonts[2],
                    "", fontName, "", fonts[5], ""
                });
                OrbSc6SPoLs.DocumentText = html;
                OrbSc6SPoLs.DocumentText = html;
            }

            DateTime cDate = DateTime.Now;
            // With SearchMonths set to 3, the range starts on the same day three months before
            // today.
            DateTime fromDate = cDate.AddMonths(-NGlobalDB.gOption.SearchMonths);
            dtStart = new ToolStripDateTimePicker();
            dtEnd = new ToolStripDateTimePicker();

            dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtStart.CustomFormat = NGlobalDB.gDateFormat;
            dtEnd.CustomFormat = NGlobalDB.gDateFormat;
            dtStart.ImeMode = ImeMode.Off;
            dtEnd.ImeMode = ImeMode.Off;

            // Taking the first day of the current month, adding one month and subtracting one
            // millisecond gives the last millisecond of the current month.
            dtEnd.MaxDate = new DateTime(cDate.Year, cDate.Month, 1).AddMonths(1).AddMilliseconds(-1);
            dtStart.MaxDate = dtEnd.MaxDate;
            // The handlers are attached before the first values are set, so the clamp in
            // dt_ValueChanged already applies to those values.
            dtStart.ValueChanged += dt_ValueChanged;
            dtEnd.ValueChanged += dt_ValueChanged;
            // The start is 00:00:00.001 on its first day and the end is 23:59:59 today, so both
            // whole days are included.
            dtStart.Value = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, 0, 0, 0, 1);
            dtEnd.Value = new DateTime(cDate.Year, cDate.Month, cDate.Day, 23, 59, 59);

            // Each Insert shifts later items, so the second index also counts the first picker
            // inserted.
            if (NGlobalDB.gOption.Language == "")
            {
                hU8ScPOin7M.Items.Insert(1, dtStart);
                hU8ScPOin7M.Items.Insert(3, dtEnd);
            }
            else
            {
                hU8ScPOin7M.Items.Insert(2, dtStart);
                hU8ScPOin7M.Items.Insert(4, dtEnd);
            }

            int width = NGlobalDB.gDateSize.Width;
            dtStart.Size = new Size(width, dtStart.Height);
            dtEnd.Size = new Size(width, dtEnd.Height);

            string[] titles = NGlobalDB.gTitles.Split(new char[] { '|' });
            qhwScy7GXyX.Items.Clear();
            if (titles != null && titles.Length > 0)
            {
                qhwScy7GXyX.Items.AddRange(titles);
                qhwScy7GXyX.SelectedIndex = 0;
            }

            Hf6Sced9vd9.Enabled = fXsScXpyX2l.Enabled = TZ5ScJSyFN1.Enabled = false;
        }

        /// <summary>
        /// If either picker moves the start past the end, the end is set to the start. That raises
        /// the event again, but the values are now equal, so it does not repeat.
        /// </summary>
        private void dt_ValueChanged(object sender, EventArgs e)
        {
            if (dtStart.Value > dtEnd.Value)
                dtEnd.Value = dtStart.Value;
        }

        public string Html
        {
            set
            {
                value = value.Replace("\n", "<br>");
                // The same lookbehind pattern, keyed on a fixed attribute name, empties that
                // attribute's value.
                value = System.Text.RegularExpressions.Regex.Replace(value,
                @"(?<=\s¼ÓÀ½\s*=\s*[""']?)(?:(?!href=|[""'])[^> ])*",
                "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Each inline on-event attribute value is replaced with "return", up to a quote,
                // space or '>', except where href= begins. For example, onclick="alert(1)" becomes
                // onclick="return".
                value = System.Text.RegularExpressions.Regex.Replace(value,
                @"(?<=\son\S+=\s*[""']?)(?:(?!href=|[""'])[^> ])*",
                "return", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                value = System.Text.RegularExpressions.Regex.Replace(value,
                "",
                "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                value = value.Trim();
                // When a document is loaded, only the body is replaced, so the head and style set
                // up in the constructor stay in place.
                if (OrbSc6SPoLs.Document != null)
                    OrbSc6SPoLs.Document.Body.InnerHtml = value;
                else
                    OrbSc6SPoLs.DocumentText = value;
            }
            // The getter returns the body's outer HTML, or an empty string when no document is
            // loaded.
            get
            {
                if (OrbSc6SPoLs.Document != null)
                    return OrbSc6SPoLs.Document.Body.OuterHtml;
                else
                    return "";
            }
        }
    }
}
