/*
 * Event handlers for the task-configuration edit form send button clicks, grid events, key presses
 * and form load to the form's loading, saving and building methods. The grid click and selection
 * handlers store the first-cell value of a row in selectedKey. SelectTaskConfig then looks that
 * key up in TaskConfigsByKey, makes the match CurrentTaskConfig and calls LoadData. Cell
 * formatting highlights the row whose first cell equals CurrentTaskConfig's ID, so a key must be
 * stored before selection can change the loaded configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CRM.Models;
using Newtonsoft.Json;
using System.Web;
using System.Web.Services;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.Common;
using System.Management;

namespace CRM.Manage
{
    public partial class TaskConfigEdit : CRMFormBase
    {
        /// <summary>
        /// Buttons are matched by their Name, not by separate handlers, so renaming a button in the
        /// designer stops its action without any error.
        /// </summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            if (!(sender is Button))
                return;
            var name = ((Button)sender).Name.ToString();
            switch (name)
            { 
                case "button7":
                    LoadTaskConfigs();
                    break;
                case "button1":
                    SaveNote();
                    break;
                case "button6":
                    BuildData();
                    break;
                default:
                    // Unmatched names are compared with the string from GetLocalizedText(184600);
                    // only an exact match opens media, and any other click does nothing.
                    if (name == (string)GetLocalizedText(184600))
                        ConfirmAndOpenMedia();
                    break;
            }
        }

        private void RefreshDetails(object sender, EventArgs e)
        {
            // Cleared first so that a selection that is not a TaskDoTypeInFo leaves the label
            // empty instead of showing the previous ID.
            statusLabel.Text = "";
            if (!(taskTypeCombo.SelectedItem is TaskDoTypeInFo))
                return;

            TaskDoTypeInFo typeInFo = taskTypeCombo.SelectedItem as TaskDoTypeInFo;
            statusLabel.Text = typeInFo.ID.ToString();
            detailTextBox.Text = typeInFo.ID;
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1 and empty first cells give null; both leave
            // selectedKey unchanged.
            if (e.RowIndex < 0 || TaskGrid.Rows[e.RowIndex].Cells[0].Value == null)
                return;
            selectedKey = TaskGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
        }

        private void SelectTaskConfig(object sender, DataGridViewCellEventArgs e)
        {
            // An unknown or stale selectedKey leaves CurrentTaskConfig and the loaded data as they
            // were.
            if (!TaskConfigsByKey.ContainsKey(selectedKey))
                return;

            CurrentTaskConfig = TaskConfigsByKey[selectedKey];
            
            LoadData();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (!(sender is DataGridView))
                return;
            if (TaskGrid.SelectedRows.Count <= 0)
                return;
            selectedKey = TaskGrid.SelectedRows[0].Cells[0].Value.ToString();
        }

        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var row = (DataGridViewRow)TaskGrid.Rows[e.RowIndex];
            // Styling runs only for column 0, but it sets the row's DefaultCellStyle, so the whole
            // row turns green with white text.
            if (e.ColumnIndex != 0)
                return;
            // Appending "" turns ID into text for the comparison, so an ID of 12 matches a cell
            // showing "12".
            if (string.IsNullOrEmpty(row.Cells[0].Value.ToString()) || row.Cells[0].Value.ToString() != CurrentTaskConfig.ID + "")
                return;
            row.DefaultCellStyle.BackColor = Color.Green;
            row.DefaultCellStyle.ForeColor = Color.White;
        }
        
        #region setting
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter saves and returns, Escape closes the form, and any other key is ignored.
            if (e.Control && e.KeyCode.Equals(Keys.Enter))
            {
                SaveNote();
                return;
            }
            if (!e.KeyCode.Equals(Keys.Escape))
                return;
            Close();
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
            InitializeData();
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            LoadTaskConfigs();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            // This handler only runs UpdateDurationSummary and does not call Close itself.
            UpdateDurationSummary();
        }
        #endregion

        /// <summary>
        /// Returns object, so callers cast the result; the button dispatcher casts it to string.
        /// </summary>
        private static object GetLocalizedText(int id)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }
    }
}
