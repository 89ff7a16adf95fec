/*
 * Event handlers for a form whose tabs hold two grids, NoteGrid and DetailGrid, which share the
 * NoteSource context menu. A mouse-down on a data row attaches that menu and moves the grid's
 * binding source to the row. MenuItemsOpening then reads the row's Current value to tick the
 * matching menu item. Clicks on one looked-up column call OpenNoteLink, and DetailGrid's
 * formatting handler turns raw values into status text, colors and names. Every handler swallows
 * its exceptions in an empty catch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// OpenNoteLink takes no argument, so the cell text only decides whether it is called.
        /// Header clicks, which have RowIndex -1, are ignored.
        /// </summary>
        private void NotesGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            string linkText = default;
            try
            {
                if (e.RowIndex == -1) return;

                if (NoteGrid.Columns[e.ColumnIndex].Name == LookupString(238754))
                {
                    linkText = (string)CheckStringValue(NoteGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    if (!string.IsNullOrEmpty(linkText))
                    {
                        OpenNoteLink();
                    }
                }

            }
            catch { }
            return;
        }

        private void NotesGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // A press on the header row (-1) removes the menu so that nothing pops up there.
                // On a data row, setting NoteBindings.Position makes Current the pressed row,
                // which MenuItemsOpening reads.
                if (e.RowIndex <= -1) { NoteGrid.ContextMenuStrip = null; return; }

                NoteGrid.ContextMenuStrip = NoteSource;
                NoteBindings.Position = e.RowIndex;
            }
            catch { }
            return;
        }


        private void TabSelectedChanged(object sender, EventArgs e)
        {
            object current = default;
            try
            {
                // Runs only when the detail tab is selected. The HTML view is cleared before
                // BuildNoteText gets the current detail row, which is null when no row is current.
                if (mainTabs.SelectedTab != detailTab) return;

                ShowHtml("");
                current = DetailBindings.Current;
                BuildNoteText(current);
            }
            catch { }
            return;
        }
        private void DetailGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            string linkText = default;
            try
            {

                // Same gate as NotesGridCellClick, but for DetailGrid and its own looked-up column
                // name.
                if (e.RowIndex == -1) return;

                if (DetailGrid.Columns[e.ColumnIndex].Name == LookupString(455930))
                {
                    linkText = (string)CheckStringValue(DetailGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    if (!string.IsNullOrEmpty(linkText))
                    {
                        OpenNoteLink();
                    }
                }
            }
            catch { }
            return;
        }


        private void DetailGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object flagValue = default;
            bool isFlagged = default;
            object linkValue = default;
            bool hasLink = default;
            string text = default, noteText = default;
            DataRow kindRow = default;
            try
            {
                string columnName = DetailGrid.Columns[e.ColumnIndex].Name;

                // This column's text has a flag part and a link part, each followed by the same
                // suffix. A flagged row with no link gets GetLastValue, suffix, LoadUserSetting,
                // suffix, on pink bold. Flagged with a link gives red bold italic. Unflagged with
                // no link gives white. Unflagged with a link gives blue italic.
                if (columnName == LookupString(455738))
                {
                    flagValue = DetailGrid[LookupString(456128), e.RowIndex].Value;
                    // A null cell counts as not flagged. Any other value counts only when it
                    // equals the looked-up string.
                    isFlagged = flagValue != null && (string)CheckStringValue(flagValue) == LookupString(10860);

                    linkValue = DetailGrid[LookupString(456332), e.RowIndex].Value;
                    hasLink = linkValue != null && !string.IsNullOrEmpty((string)CheckStringValue(linkValue));

                    if (isFlagged)
                        text = string.Concat(GetLastValue(), LookupString(102704));
                    else
                        text = string.Concat(LoadDefaultSetting(), LookupString(102704));

                    if (hasLink)
                        text = string.Concat(text, string.Concat(GetFetchValue(), LookupString(102704)));
                    else
                        text = string.Concat(text, string.Concat(LoadUserSetting(), LookupString(102704)));

                    e.Value = text;

                    if (isFlagged && !hasLink)
                    {
                        e.CellStyle.BackColor = GetPinkColor();
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                    }
                    else if (isFlagged)
                    {
                        e.CellStyle.BackColor = GetRedColor();
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                    }
                    else if (!hasLink)
                    {
                        e.CellStyle.BackColor = GetWhiteColor();
                    }
                    else
                    {
                        e.CellStyle.BackColor = GetBlueColor();
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                    }
                }
                else if (columnName == LookupString(456054))
                {
                    // Only the shown value changes, and only when the text contains the looked-up
                    // marker. The bound data keeps the encoded text.
                    noteText = (string)CheckStringValue(e.Value);
                    if (noteText.IndexOf(LookupString(431518)) > -1)
                    {
                        e.Value = UrlDecodeText(noteText);
                    }
                }
                else if (columnName == LookupString(455610))
                {
                    noteText = "";
                    // Rows.Find searches notekindtb by its primary key. Any exception, such as one
                    // from a missing key, is swallowed and leaves the cell as it was.
                    kindRow = notekindtb.Rows.Find(e.Value);
                    if (kindRow != null)
                        noteText = (string)CheckStringValue(kindRow[0]);

                    // If no row is found, or its first column is empty, LoadCurrentUser's result
                    // is shown instead.
                    if (noteText == string.Empty)
                        noteText = (string)LoadCurrentUser();

                    e.Value = noteText;
                }
            }
            catch { }
            return;
        }

        private void DetailGridCellMouseNoop(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void DetailGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex <= -1)
                {
                    DetailGrid.ContextMenuStrip = null;
                    return;
                }

                DetailGrid.ContextMenuStrip = NoteSource;
                DetailBindings.Position = e.RowIndex;
            }
            catch { }
            return;
        }


        private void MenuItemsOpening(object sender, CancelEventArgs e)
        {
            DataRowView rowView = default;
            int index = default;
            ToolStripMenuItem menuItem = default;
            try
            {
                object current = null;

                // The menu follows the selected tab, not the grid that was clicked. On any other
                // tab, current stays null.
                if (mainTabs.SelectedTab == notesTab)
                {
                    current = NoteBindings.Current;
                }
                else if (mainTabs.SelectedTab == detailTab)
                    current = DetailBindings.Current;

                if (current == null)
                {
                    // Cancelling stops the menu from opening when there is no current row.
                    e.Cancel = true;
                    return;
                }

                rowView = (DataRowView)current;

                // The last two items are left out of the check. For example, with five items only
                // indexes 0 to 2 are compared. An item is ticked when its Tag equals the row's
                // looked-up field, so every other item in that range is unticked.
                for (index = 0; index < NoteSource.Items.Count - 2; index++)
                {
                    menuItem = NoteSource.Items[index] as ToolStripMenuItem;
                    menuItem.Checked = (string)CheckStringValue(menuItem.Tag) == (string)CheckStringValue(rowView.Row[LookupString(101948)]);
                }

            }
            catch { }
            return;
        }
    }
}
