/*
 * Exports the rows of the pcAqCRKYonQ grid to a chosen file on a background worker, and cancels
 * the busy MxHqCDYCFtq worker when the form closes. btnExport_Click picks the file name, disables
 * the controls, sets yBGqDu6hWrk to resource 99964 and passes the path to gCfqDa0FD0H.
 * exportWorker_DoWork writes the visible columns through NPOIHelper and returns either a marker
 * string or a two-element string array. exportWorker_RunWorkerCompleted restores the controls and
 * reports that result. Both worker handlers do nothing further unless yBGqDu6hWrk still equals
 * resource 99964.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote : Form
	{
		/// <summary>
		/// Every user-visible text and column key in this form is looked up through this helper by
		/// numeric id.
		/// </summary>
		private static string GetResourceString(int id)
		{
			return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
		}

		/// <summary>
		/// Closing is not blocked. A busy worker is only asked to cancel before
		/// kWmqTjxNlXq58QmmsylO runs.
		/// </summary>
		private void ViewNote_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!MxHqCDYCFtq.IsBusy)
			{
				return;
			}

			MxHqCDYCFtq.CancelAsync();
			kWmqTjxNlXq58QmmsylO();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			// A second click while an export is running is ignored, so only one export runs at a
			// time.
			if (gCfqDa0FD0H.IsBusy)
			{
				return;
			}

			SaveFileDialog saveDialog = new SaveFileDialog();
			zwuTIFxjRJ0Emh2Kv18s(saveDialog, Wefo8Px4u6Z7l8GAmpBS());
			// The suggested file name joins a prefix, the TpIqC2UAQeR and QtnqCCorB1a values
			// formatted with one shared format, and resource separators.
			saveDialog.FileName = string.Concat(new string[]
			{
				(string)SfeYNox4x6I7hCntXt7c(),
				GetResourceString(0),
				TpIqC2UAQeR.Value.ToString((string)cAZFDLx4fb67PsgVUwTd()),
				GetResourceString(163452),
				QtnqCCorB1a.Value.ToString((string)cAZFDLx4fb67PsgVUwTd()),
				GetResourceString(139400)
			});

			if (saveDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			J0QqCOqMHVn.Text = hhcXKpx4OAMsGEfroMCC();

			// Controls stay disabled until the completion handler re-enables them.
			oU4qDMKTV0r.Enabled = false;
			VlrqDEGJkUH.Enabled = false;
			wwVqD9aNNp9.Enabled = false;
			sU9qCrp2B89.Enabled = false;
			ijbqCovog16.Enabled = false;
			TgYqCplC3Yy.Enabled = false;
			N9FqCzUpTuX.Enabled = false;
			iKvqCfI2SRe.Enabled = false;
			pcAqCRKYonQ.Enabled = false;

			// This marker is checked again by both worker handlers.
			yBGqDu6hWrk = GetResourceString(99964);
			string constructPath = saveDialog.FileName;
			TTAqDUZ1gmB.Enabled = false;
			gCfqDa0FD0H.RunWorkerAsync(new object[] { constructPath });
		}

		private void exportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				J0QqCOqMHVn.Text = WvxuiIxcBx3ckDkVFYgf();
				TTAqDUZ1gmB.Enabled = true;

				// With a current row, N9FqCzUpTuX and VlrqDEGJkUH are enabled only when their row
				// fields are non-empty. Without one, the row-dependent controls stay off.
				object selectedRow = lsGqC3dfver.Current;
				if (selectedRow != null)
				{
					DataRowView rowView = (DataRowView)selectedRow;
					N9FqCzUpTuX.Enabled = rowView.Row[GetResourceString(33538)].ToString() != "";
					VlrqDEGJkUH.Enabled = rowView.Row[GetResourceString(175804)].ToString() != "";
					oU4qDMKTV0r.Enabled = true;
					ijbqCovog16.Enabled = true;
					TgYqCplC3Yy.Enabled = true;
					wwVqD9aNNp9.Enabled = gaQqD5AmccH;
					sU9qCrp2B89.Enabled = true;
				}
				else
				{
					oU4qDMKTV0r.Enabled = false;
					VlrqDEGJkUH.Enabled = false;
					wwVqD9aNNp9.Enabled = false;
					ijbqCovog16.Enabled = false;
					TgYqCplC3Yy.Enabled = false;
					N9FqCzUpTuX.Enabled = false;
				}

				iKvqCfI2SRe.Enabled = true;
				pcAqCRKYonQ.Enabled = true;

				// Results are checked in order: cancellation, exception, the empty-grid marker,
				// then the status array.
				if (e.Cancelled)
				{
					return;
				}

				if (e.Error != null)
				{
					Ks4ksZxcIV4lH0Pm88rV(e.Error.Message);
					return;
				}

				if (e.Result.ToString() == GetResourceString(183168))
				{
					Ks4ksZxcIV4lH0Pm88rV(U9Sndrx4CW5VGfyytMmD());
					return;
				}

				if (e.Result.GetType() != typeof(string[]))
				{
					return;
				}

				string[] result = (string[])e.Result;
				if (yBGqDu6hWrk != GetResourceString(99964))
				{
					return;
				}

				if (result[0] == GetResourceString(183180))
				{
					vAmswXxnUD69pZTfYMxo(result[1]);
				}
				else if (result[0] == GetResourceString(19540))
				{
					Ks4ksZxcIV4lH0Pm88rV(result[1]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs off the UI thread. Any exception is turned into a result array rather than
		/// propagated.
		/// </summary>
		private void exportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;

			try
			{
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}

				if (yBGqDu6hWrk != GetResourceString(99964))
				{
					return;
				}

				object[] array = (object[])e.Argument;
				int rowCount = pcAqCRKYonQ.Rows.Count;
				int columnCount = pcAqCRKYonQ.Columns.Count;

				// An empty grid writes no file and returns only the marker string.
				if (rowCount <= 0)
				{
					e.Result = GetResourceString(183168);
					return;
				}

				string fileName = array[0].ToString();
				NPOIHelper npoiHelper = new NPOIHelper();
				iAiWpdx4MyQYXaS8MI0p(npoiHelper, fileName);

				int sheetIndex = 0;
				int sheetRowCount = 0;

				for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
				{
					// Sheets hold up to 60000 rows. rowIndex 0 creates sheet 1 and rowIndex 60000
					// starts sheet 2, each getting a new header row.
					if (sheetRowCount == 60000 || sheetRowCount == 0)
					{
						sheetRowCount = 0;
						sheetIndex++;

						int headerColumn = 0;
						for (int column = 0; column < columnCount; column++)
						{
							if (!pcAqCRKYonQ.Columns[column].Visible)
							{
								continue;
							}

							v8GTA7x4ivoWMs1hLyVJ(npoiHelper, GetResourceString(164378) + sheetIndex.ToString(), 0, headerColumn, pcAqCRKYonQ.Columns[column].HeaderText);
							headerColumn++;
						}

						UJTDv1x47rkeu2FXPwZu(npoiHelper, GetResourceString(164378) + sheetIndex.ToString(), 15);
					}

					string stringValue = "";
					// targetColumn counts only visible columns, matching the header numbering, so
					// cells line up under their headers without gaps.
					int targetColumn = 0;
					for (int column = 0; column < columnCount; column++)
					{
						if (!pcAqCRKYonQ.Columns[column].Visible)
						{
							continue;
						}

						string propertyName = (string)tJUq3Jx4j4ROGfwKfY91(pcAqCRKYonQ.Columns[column]);
						if (propertyName == null || propertyName != "")
						{
							// A null cell value throws here, and the catch below reports it.
							stringValue = pcAqCRKYonQ.Rows[rowIndex].Cells[column].Value.ToString();
							v8GTA7x4ivoWMs1hLyVJ(npoiHelper, GetResourceString(164378) + sheetIndex.ToString(), rowIndex + 1, targetColumn, stringValue);
						}

						targetColumn++;
					}

					sheetRowCount++;
				}

				wgRl16x4NQD1OlHyUG0u(npoiHelper);
				// The success array holds the success marker and the saved path, which the
				// completion handler passes to vAmswXxnUD69pZTfYMxo.
				e.Result = new string[] { GetResourceString(183180), array[0].ToString() };
			}
			catch (Exception ex)
			{
				e.Result = new string[] { GetResourceString(19540), ex.Message };
			}
		}
	}
}
