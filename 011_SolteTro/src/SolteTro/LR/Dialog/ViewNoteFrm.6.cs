/*
 * Exports the note grid to a spreadsheet file on a background worker, then restores the buttons
 * and reports how the export ended. It also formats note grid cells and refreshes the note view
 * when its tab is selected. The worker writes headers and rows through an NPOIHelper and starts a
 * new numbered sheet every 60000 rows. It returns either a marker string for an empty grid or a
 * two-element array tagged as success or error. The completion handler reads that result, and both
 * handlers act only while statusText equals the same looked-up string.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNoteFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Controls are re-enabled before the result is examined, so the form is usable whatever
		/// the outcome. Each row-dependent button is enabled only when its column in the current
		/// binding row holds a non-empty string.
		/// </summary>
		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				statusLabel.Text = LoadSiteInfo();
				clearFilterButton.Enabled = true;
				object current = NoteBindings.Current;
				if (current != null)
				{
					DataRowView view = (DataRowView)current;
					DeleteButton.Enabled = CheckStringValue(view.Row[LookupString(16222)]) != "";
					EditButton.Enabled = !string.Equals(CheckStringValue(view.Row[LookupString(455076)]), string.Empty);
					printButton.Enabled = CheckStringValue(view.Row[LookupString(455396)]) != "";
					ApplyButton.Enabled = true;
					SaveButton.Enabled = true;
					PrintButton.Enabled = CanEdit;
					deleteToolButton.Enabled = true;
				}
				else
				{
					ApplyButton.Enabled = false;
					printButton.Enabled = false;
					PrintButton.Enabled = false;
					SaveButton.Enabled = false;
					EditButton.Enabled = false;
					DeleteButton.Enabled = false;
				}
				addToolButton.Enabled = true;
				NoteGrid.Enabled = true;

				// Cancellation and worker errors return here, after the controls have already been
				// restored.
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					ShowMessage(e.Error.Message);
					return;
				}
				if (CheckStringValue(e.Result) == LookupString(460482))
				{
					ShowMessage(LoadLocalPath());
					return;
				}
				// Only the export path returns an array. The tag in element 0 chooses between
				// opening the file named in element 1 and showing element 1 as a message.
				string[] result = e.Result as string[];
				if (result == null || statusText != LookupString(213578))
				{
					return;
				}
				if (result[0] == LookupString(460494))
				{
					StartProcess(result[1]);
				}
				else if (result[0] == LookupString(14732))
				{
					ShowMessage(result[1]);
				}
			}
			catch
			{
			}
		}

		private void ExportNotesToExcel(object sender, DoWorkEventArgs e)
		{
			try
			{
				BackgroundWorker worker = sender as BackgroundWorker;
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// Without the expected status, Result stays null, so the completion handler finds
				// no array and stops.
				if (statusText != LookupString(213578))
				{
					return;
				}
				object[] args = (object[])e.Argument;
				int rowCount = NoteGrid.Rows.Count;
				int columnCount = NoteGrid.Columns.Count;
				if (rowCount <= 0)
				{
					e.Result = LookupString(460482);
					return;
				}
				string fileName = CheckStringValue(args[0]);
				NPOIHelper helper = new NPOIHelper(fileName);
				SetSaveFile(helper, fileName);
				int sheetIndex = 0;
				int sheetRow = 0;
				for (int row = 0; row < rowCount; row++)
				{
					// A new sheet starts at the first row and after every 60000 data rows. For
					// example, grid row 60000 resets sheetRow to 0 and is written to sheet 2 at
					// spreadsheet row 1, just below that sheet's header.
					if (sheetRow == 60000 || sheetRow == 0)
					{
						sheetRow = 0;
						sheetIndex++;
						int headerColumn = 0;
						for (int col = 0; col < columnCount; col++)
						{
							DataGridViewColumn column = NoteGrid.Columns[col];
							// A hidden column is still exported when its data property matches one
							// looked-up name. This matches the skip test in the row loop, so
							// header and data columns stay aligned.
							if (column.Visible || CompareText(column.DataPropertyName, LookupString(455396)) == 0)
							{
								WriteCellValue(helper, LookupString(63414) + sheetIndex.ToString(), 0, headerColumn, column.HeaderText);
								headerColumn++;
							}
						}
						SetColumnWidth(helper, LookupString(63414) + sheetIndex.ToString(), 15);
					}
					int cellColumn = 0;
					for (int col = 0; col < columnCount; col++)
					{
						DataGridViewColumn column = NoteGrid.Columns[col];
						if (!column.Visible && CompareText(column.DataPropertyName, LookupString(455396)) != 0)
						{
							continue;
						}
						string property = column.DataPropertyName;
						// A column without a data property gets no cell written but still advances
						// cellColumn. This leaves a blank cell, so later values stay under their
						// headers.
						if (property != "")
						{
							string value = CheckStringValue(NoteGrid.Rows[row].Cells[col].FormattedValue);
							WriteCellValue(helper, LookupString(63414) + sheetIndex.ToString(), sheetRow + 1, cellColumn, value);
						}
						cellColumn++;
					}
					sheetRow++;
				}
				ExportToFile(helper);
				e.Result = new string[] { LookupString(460494), CheckStringValue(args[0]) };
			}
			catch (Exception ex)
			{
				// Any failure becomes an error-tagged result instead of surfacing through e.Error.
				e.Result = new string[] { LookupString(14732), ex.Message };
			}
		}

		private void OnTabSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (mainTabs.SelectedTab == notesTab)
				{
					// The HTML view is cleared before the text for the current row is rebuilt.
					ShowHtml("");
					BuildNoteText(NoteBindings.Current);
				}
			}
			catch
			{
			}
		}

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				string columnName = NoteGrid.Columns[e.ColumnIndex].Name;
				// The text combines two row values: a done flag and whether the fetch column is
				// non-empty. The four combinations of these choose the background colour and the
				// font.
				if (columnName == LookupString(454844))
				{
					object state = NoteGrid[LookupString(455180), e.RowIndex].Value;
					bool done = state != null && CheckStringValue(state) == LookupString(10860);
					object fetched = NoteGrid[LookupString(455414), e.RowIndex].Value;
					bool hasFetch = fetched != null && !string.IsNullOrEmpty(CheckStringValue(fetched));
					string text = (done ? GetLastValue() : LoadDefaultSetting()) + LookupString(102704);
					text = text + (hasFetch ? GetFetchValue() + LookupString(102704) : LoadUserSetting() + LookupString(102704));
					e.Value = text;
					if (done && !hasFetch)
					{
						e.CellStyle.BackColor = Color.Pink;
						e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
					}
					else if (done)
					{
						e.CellStyle.BackColor = Color.Red;
						e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Italic);
					}
					else if (!hasFetch)
					{
						e.CellStyle.BackColor = Color.White;
					}
					else
					{
						e.CellStyle.BackColor = Color.Blue;
						e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
					}
				}
				else if (columnName == LookupString(455110))
				{
					string text = CheckStringValue(e.Value);
					// The text is decoded only when it contains the looked-up marker.
					if (IndexOfText(text, LookupString(431518)) > -1)
					{
						e.Value = UrlDecodeText(text);
					}
				}
				else if (columnName == LookupString(101948))
				{
					string text = "";
					// The value is looked up by primary key in notekindtb. A missing or blank kind
					// falls back to the text from LoadCurrentUser.
					DataRow kind = notekindtb.Rows.Find(e.Value);
					if (kind != null)
					{
						text = CheckStringValue(kind[0]);
					}
					if (string.Equals(text, string.Empty))
					{
						text = LoadCurrentUser();
					}
					e.Value = text;
				}
			}
			catch
			{
			}
		}
	}
}
