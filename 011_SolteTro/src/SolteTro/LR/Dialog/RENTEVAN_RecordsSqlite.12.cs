/*
 * Handlers for the records form's column menu. ShowColumnChooser fills a picker dialog from the
 * grid's columns and rebuilds the state menu when the user confirms. RebuildMenuDisplay saves the
 * chosen menu entry's text, checks only the matching entries and rebuilds the columns from that
 * entry's tag. Both handlers swallow any exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowColumnChooser(object a, EventArgs b)
        {
            try
            {
                RecordsColumnFrm recordsColumnFrm = new RecordsColumnFrm();
                currentName = (string)GetStatName(GetSettings());
                foreach (DataGridViewColumn dataGridViewColumn in recordsGrid.Columns)
                {
                    // The column named columnPrefix and any column whose DataPropertyName is in
                    // excludedColumns are left out of the picker.
                    if (dataGridViewColumn.Name != columnPrefix && Array.IndexOf(excludedColumns, dataGridViewColumn.DataPropertyName) == -1)
                    {
                        recordsColumnFrm.allcols.Add(dataGridViewColumn.HeaderText, dataGridViewColumn.DataPropertyName);
                    }
                }

                if (recordsColumnFrm.ShowDialog(this) == DialogResult.OK)
                {
                    buildstatemenu();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RebuildMenuDisplay(object a, EventArgs b)
        {
            try
            {
                SetToolStripButtonChecked(toggleButton, false);
                // If the sender is not a menu item, this is null, and the next line throws into
                // the empty catch.
                var toolStripMenuItem = a as ToolStripMenuItem;
                SetSettingsStatName(GetSettings(), toolStripMenuItem.Text);
                // The last two items of columnStore are never touched by this loop.
                for (int num = 0; num < columnStore.Items.Count - 2; num++)
                {
                    var toolStripMenuItem2 = columnStore.Items[num] as ToolStripMenuItem;
                    // The comparison ignores case, so "Default" matches "default".
                    toolStripMenuItem2.Checked = string.Compare(toolStripMenuItem.Text, toolStripMenuItem2.Text, true) == 0;
                }

                // A null Tag throws here, so the display is not rebuilt.
                this.buildcoldisplay(toolStripMenuItem.Tag.ToString());
            }
            catch
            {
            }
        }
    }
}
