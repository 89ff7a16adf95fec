using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Data;
using System.IO;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR.Dialog
{
	public partial class SetCann : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles the end of the background download by updating the progress UI and then
		/// branching on e.Result. A MemoryStream is parsed into LR_Cann rows and saved to the XML
		/// file at pJHEVpP93UN, while other results are matched by their text to pick a reload,
		/// error or no-backup path. Any exception thrown here goes to the error log instead of
		/// propagating.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled run returns early, leaving the progress bar and the control states as
			// they are.
			if (e.Cancelled)
			{
				return;
			}
			try
			{
				q2NEQ0xmUeK.Value = 100;
				q2NEQ0xmUeK.Visible = false;
				m4uEQkl2qGs.Text = "資料下載完成！";
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message);
					return;
				}
				if (e.Result == null)
				{
					MessageBox.Show(GetDownloadFailedMessage());
					return;
				}
				// Only the exact MemoryStream type takes the parsing path; any other result falls
				// through to the text checks below.
				if (e.Result.GetType() == typeof(MemoryStream))
				{
					MemoryStream memoryStream = (MemoryStream)e.Result;
					char separator = ' ';
					StreamReader reader = new StreamReader(memoryStream);
					string line;
					// Each line is split on single spaces, so consecutive spaces produce empty
					// fields. Lines with fewer than eight fields are skipped. Field 3 is never
					// read.
					while ((line = reader.ReadLine()) != null)
					{
						string[] fields = line.Split(new char[] { separator });
						if (fields.Length > 7)
						{
							try
							{
								DataRow dataRow = lR_CannDS1.LR_Cann.NewLR_CannRow();
								dataRow["LP_No"] = ToFieldValue(fields[0]);
								dataRow["LP_CountTime"] = ToFieldValue(fields[1]);
								if (fields[2] != "")
								{
									dataRow["LP_CountType"] = ToFieldValue(fields[2]);
								}
								else
								{
									// An empty count type is stored as -1 rather than left unset.
									dataRow["LP_CountType"] = -1;
								}
								// Empty weight, memo or status fields leave those columns at their
								// defaults.
								if (fields[4] != "")
								{
									dataRow["LP_Weight"] = ToFieldValue(fields[4]);
								}
								if (fields[5] != "")
								{
									dataRow["LP_Memo"] = ToFieldValue(fields[5]);
								}
								dataRow["LP_Type"] = ToFieldValue(fields[6]);
								if (fields[7] != "")
								{
									dataRow["LP_CountStatus"] = ToFieldValue(fields[7]);
								}
								// A row that fails conversion or the table's constraints is
								// dropped by the catch, and parsing continues with the next line.
								lR_CannDS1.LR_Cann.Rows.Add(dataRow);
							}
							catch
							{
							}
						}
					}
					reader.Close();
					memoryStream.Close();
					// AcceptChanges marks the parsed rows as unchanged before they are written, so
					// the saved XML holds them as the baseline.
					lR_CannDS1.AcceptChanges();
					lR_CannDS1.WriteXml(pJHEVpP93UN);
					// The file's creation time is set from the tick count held in slqEQq6nFS5.
					File.SetCreationTime(pJHEVpP93UN, new DateTime(slqEQq6nFS5));
					BindGrid();
					// Re-enables the form's direct child controls except aQvzygak7Z9 and
					// btnReDownload, then the controls in KdPEQ8wquJM except btnReDownload. The
					// same pair of loops recurs in the branches below.
					foreach (Control control in this.Controls)
					{
						if (control.Name != "aQvzygak7Z9" && control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
					foreach (Control control in KdPEQ8wquJM.Controls)
					{
						if (control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
				}
				else if (e.Result.ToString().Contains("System.IO.IOException") || e.Result.ToString().Contains("已經存在名稱"))
				{
					// An IOException or name-exists text in the result means the existing local
					// file is reloaded in place of downloaded data.
					lR_CannDS1 = (LR_CannDS)LoadDataSet(pJHEVpP93UN);
					lR_CannDS1.AcceptChanges();
					BindGrid();
					foreach (Control control in this.Controls)
					{
						if (control.Name != "aQvzygak7Z9" && control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
					foreach (Control control in KdPEQ8wquJM.Controls)
					{
						if (control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
				}
				else if (e.Result.ToString().Contains("連線失敗資料接收錯誤！"))
				{
					MessageBox.Show(GetConnectionFailedMessage());
				}
				else if (e.Result.ToString().Contains("無法查詢到備份資料."))
				{
					lR_CannDS1.AcceptChanges();
					foreach (Control control in this.Controls)
					{
						if (control.Name != "aQvzygak7Z9" && control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
					foreach (Control control in KdPEQ8wquJM.Controls)
					{
						if (control.Name != "btnReDownload")
						{
							control.Enabled = true;
						}
					}
					// When no backup is found, the current data set is still written and
					// timestamped before the message is shown.
					lR_CannDS1.WriteXml(pJHEVpP93UN);
					File.SetCreationTime(pJHEVpP93UN, new DateTime(slqEQq6nFS5));
					MessageBox.Show(GetNoBackupMessage());
				}
				else
				{
					// On any other result, all controls are re-enabled only when qIpEQ9eZU4A holds
					// this exact message; otherwise only w9pEQ7avFjv is enabled.
					if (qIpEQ9eZU4A == "尚未建立過資料表.")
					{
						foreach (Control control in this.Controls)
						{
							if (control.Name != "aQvzygak7Z9" && control.Name != "btnReDownload")
							{
								control.Enabled = true;
							}
						}
						foreach (Control control in KdPEQ8wquJM.Controls)
						{
							if (control.Name != "btnReDownload")
							{
								control.Enabled = true;
							}
						}
					}
					else
					{
						w9pEQ7avFjv.Enabled = true;
					}
					MessageBox.Show(GetDownloadFailedMessage());
				}
			}
			catch (Exception ex)
			{
				WriteErrorLog("資料下載處理錯誤：" + ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void rbXml_Click(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			// Refreshes the list only when the click leaves the sender checked.
			if (radioButton.Checked)
			{
				RefreshList();
			}
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			q2NEQ0xmUeK.Value = e.ProgressPercentage;
		}

		private void SetCann_Closing(object sender, EventArgs e)
		{
			// Closing does nothing when the grid's current row is a fixed header row; for a data
			// row it triggers pEfEQxoLBmt's click handler.
			if (HKcEQcd8Sam.Row < HKcEQcd8Sam.Rows.Fixed)
			{
				return;
			}
			if (HKcEQcd8Sam.Row < HKcEQcd8Sam.Rows.Count)
			{
				pEfEQxoLBmt.PerformClick();
			}
		}
	}
}
