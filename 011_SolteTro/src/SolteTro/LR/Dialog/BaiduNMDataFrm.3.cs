/*
 * Sets up the display of the ResultsGrid columns once they exist. It walks every column and
 * matches it by exact Name against six known names. Each known column gets a header equal to its
 * name, a width, sorting and edit settings, and a fixed display position from 0 to 5. Any other
 * column is made read-only and hidden.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class BaiduNMDataFrm : Form
    {

        private void ConfigureColumns2()
        {
            // Returns without changing anything when the grid is null, has no column collection,
            // or has no columns yet, for example before data has been bound.
            if (this.ResultsGrid == null || this.ResultsGrid.Columns == null || this.ResultsGrid.Columns.Count <= 0)
            {
                return;
            }
            foreach (DataGridViewColumn current in this.ResultsGrid.Columns)
            {
                // The match is an ordinal, case-sensitive string comparison, so a column named
                // "create_date" falls through to the hidden branch.
                if (current.Name == "CREATE_DATE")
                {
                    current.HeaderText = "CREATE_DATE";
                    current.Width = 60;
                    current.MinimumWidth = 60;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // CREATE_DATE is the only column left editable, and the only known column that
                    // header clicks cannot sort.
                    current.ReadOnly = false;
                    // Display indices 0 through 5 set the on-screen order of the known columns,
                    // whatever their order in the Columns collection.
                    current.DisplayIndex = 0;
                }
                else if (current.Name == "ACCOUNT_NAME")
                {
                    current.HeaderText = "ACCOUNT_NAME";
                    current.Width = 200;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.Automatic;
                    current.ReadOnly = true;
                    current.DisplayIndex = 1;
                }
                else if (current.Name == "USER_ID")
                {
                    current.HeaderText = "USER_ID";
                    current.Width = 300;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.Automatic;
                    current.ReadOnly = true;
                    current.DisplayIndex = 2;
                }
                else if (current.Name == "UNION_ID")
                {
                    current.HeaderText = "UNION_ID";
                    current.Width = 200;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.Automatic;
                    current.ReadOnly = true;
                    current.DisplayIndex = 3;
                }
                else if (current.Name == "REC_COUNT")
                {
                    current.HeaderText = "REC_COUNT";
                    current.Width = 300;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.Automatic;
                    current.ReadOnly = true;
                    current.DisplayIndex = 4;
                }
                else if (current.Name == "DATE")
                {
                    current.HeaderText = "DATE";
                    current.Width = 300;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.Automatic;
                    current.ReadOnly = true;
                    current.DisplayIndex = 5;
                }
                else
                {
                    // Every unlisted column shares display index 6, so it is placed after the
                    // known columns, and it is also hidden.
                    current.Width = 150;
                    current.MinimumWidth = 30;
                    current.Resizable = DataGridViewTriState.True;
                    current.SortMode = DataGridViewColumnSortMode.NotSortable;
                    current.ReadOnly = true;
                    current.DisplayIndex = 6;
                    current.Visible = false;
                }
            }
        }
        
    }

}
