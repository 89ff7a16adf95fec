/*
 * Event handlers for the client info panel: they colour grid rows by the text in column 5, save on
 * Enter, pass hide, details and cancel requests to other methods, and switch the telephone box
 * between a bordered and a borderless look. The two border handlers hand off to each other by
 * changing which focus event of TelephoneBox is subscribed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
	/// <summary>
	/// UCClientInFoPanel 的摘要说明。
	/// </summary>
	public partial class UCClientInFoPanel : UCEditBase
	{
        /// <summary>
        /// Only column 5 is checked, but the colour is set on the row's DefaultCellStyle, so the
        /// whole row follows that cell's value.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != 5)
            {
                return;
            }
            DataGridViewRow row = clientGrid.Rows[e.RowIndex];
            if (row.Cells[5].Value == null)
            {
                return;
            }
            string text = row.Cells[5].Value.ToString();
            // The text is compared with looked-up strings, so the match follows the resource text.
            // Any other value resets the row to white and black, so a row that is formatted again
            // keeps no earlier colour.
            if (text != null && text == (string)LookupString(186234))
            {
                row.DefaultCellStyle.BackColor = Color.Green;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
            else if (text != null && text == (string)LookupString(406900))
            {
                row.DefaultCellStyle.BackColor = Color.Yellow;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
            else if (text != null && text == (string)LookupString(406910))
            {
                row.DefaultCellStyle.BackColor = Color.Red;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
            else
            {
                row.DefaultCellStyle.BackColor = Color.White;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SaveClientInFo();
            }
        }

        private void OnHideInfoRequested(object sender, EventArgs e)
        {
            HideClientInFo();
        }

        private void OnDetailsRequested(object sender, EventArgs e)
        {
            hL73bFoZ2uI();
        }

        private void OnCancelRequested(object sender, EventArgs e)
        {
            Y3y3b3u6ycq();
        }

        /// <summary>
        /// This runs only when the box has focus and is not already Fixed3D. Removing LostFocus
        /// before adding it keeps the handler subscribed once.
        /// </summary>
        private void HighlightTextBoxBorder(object sender, EventArgs e)
        {
            try
            {
                if (TelephoneBox.BorderStyle == BorderStyle.Fixed3D || !TelephoneBox.Focused)
                {
                    return;
                }
                TelephoneBox.BorderStyle = BorderStyle.Fixed3D;
                TelephoneBox.GotFocus -= HighlightTextBoxBorder;
                TelephoneBox.LostFocus -= ToggleTextBoxBorder;
                TelephoneBox.LostFocus += ToggleTextBoxBorder;
                // The box moves up 4 pixels here and ToggleTextBoxBorder moves it down 4, so each
                // full focus cycle returns it to where it started.
                TelephoneBox.Location = new Point(TelephoneBox.Location.X, TelephoneBox.Location.Y - 4);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This mirrors HighlightTextBoxBorder: it runs on losing focus and subscribes GotFocus
        /// again for the next cycle.
        /// </summary>
        private void ToggleTextBoxBorder(object sender, EventArgs e)
        {
            try
            {
                if (TelephoneBox.BorderStyle == BorderStyle.None || TelephoneBox.Focused)
                {
                    return;
                }
                TelephoneBox.BorderStyle = BorderStyle.None;
                TelephoneBox.GotFocus -= HighlightTextBoxBorder;
                TelephoneBox.LostFocus -= ToggleTextBoxBorder;
                TelephoneBox.GotFocus += HighlightTextBoxBorder;
                TelephoneBox.Location = new Point(TelephoneBox.Location.X, TelephoneBox.Location.Y + 4);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns object, so callers cast the result, as OnGridCellFormatting does with (string).
        /// </summary>
        internal static object LookupString(int id)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }
    }
}
