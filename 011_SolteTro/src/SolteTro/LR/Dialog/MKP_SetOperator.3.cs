/*
 * Finishes a background load of operator data: an XML stream fills a dataset and becomes a
 * filtered tree of operators, while string results are turned into messages or follow-up actions.
 * Rows deleted from that dataset are collected and removed on a separate thread. A timer drives a
 * progress bar that slows as it nears full. Closing cancels the worker and waits for it first.
 * Changing the selected operator writes the checked items of a list back into that operator's row
 * as a delimited value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	public partial class MKP_SetOperator : Form
	{
		/// <summary>
		/// Runs when the load worker finishes. The result is either a MemoryStream of XML or a
		/// string that is matched against lookup strings to choose a branch.
		/// </summary>
		private void LoadOperatorsCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// On cancellation nothing is reset, so the timer and progress bar keep their state.
			if (e.Cancelled)
			{
				return;
			}
			try
			{
				// The UI is reset before the error check, so every non-cancelled path hides the
				// progress bar and stops the timer.
				this.codeBox.Text = GetDefaultCodeText();
				this.progressBar.Value = 100;
				this.progressValue = 0.0;
				this.progressBar.Visible = false;
				this.statusLabel.Text = GetOperatorSettings();
				this.refreshTimer.Enabled = false;
				if (e.Error != null)
				{
					ShowMessage(e.Error.Message);
					return;
				}
				if (e.Result == null)
				{
					ShowMessage(GetOperatorList());
					return;
				}
				if (e.Result.GetType() == typeof(MemoryStream))
				{
					MemoryStream mStream = (MemoryStream)e.Result;
					this.operatorsDS1.ReadXml(mStream);
					mStream.Close();
					// Accepting changes right after loading marks the loaded rows unchanged, so a
					// later GetChanges(Deleted) sees only rows deleted afterwards.
					this.operatorsDS1.AcceptChanges();
					this.tvOList.Nodes.Clear();
					if (GetOperatorsTable(this.operatorsDS1).Rows.Count > 0)
					{
						this.tvOList.BeginUpdate();
						// The current user's row is passed to IsOperatorAddAllowed for each
						// candidate row, and that call decides which nodes appear.
						DataRow dataRow = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), GetLoginName(GetCurrentUser()));
						DataRow[] array = GetOperatorsTable(this.operatorsDS1).Select(string.Empty, GetString(179736), DataViewRowState.CurrentRows);
						if (array != null && array.Length > 0)
						{
							DataRow[] array2 = array;
							for (int i = 0; i < array2.Length; i++)
							{
								DataRow dataRow2 = array2[i];
								TreeNode treeNode = new TreeNode();
								treeNode.Name = dataRow2[GetString(29158)].ToString();
								// Bit 2 of the flag column selects the image and tooltip. For
								// example, 6 & 2 = 2 gives image 0 with a tooltip, and 5 & 2 = 0
								// gives image 1 with no tooltip.
								bool flag = (Convert.ToInt64(dataRow2[GetString(179654)]) & 2L) != 0L;
								treeNode.ImageIndex = flag ? 0 : 1;
								treeNode.SelectedImageIndex = flag ? 0 : 1;
								treeNode.ToolTipText = flag ? GetSelectedOperators() : string.Empty;
								treeNode.Tag = dataRow2[GetString(29158)].ToString();
								treeNode.Text = dataRow2[GetString(29158)].ToString();
								if (IsOperatorAddAllowed(dataRow, dataRow2))
								{
									this.tvOList.Nodes.Add(treeNode);
								}
							}
						}
						this.tvOList.EndUpdate();
						if (this.tvOList.Nodes.Count > 0)
						{
							this.tvOList.SelectedNode = this.tvOList.Nodes[0];
							if (this.tvOList.SelectedNode != null)
							{
								this.tvOList.SelectedNode.ForeColor = GetWhiteColor();
								this.tvOList.SelectedNode.BackColor = GetHighlightColor();
							}
						}
					}
					this.tabControl.Enabled = (this.buttonPanel.Enabled = (this.cancelButton.Enabled = (this.applyButton2.Enabled = true)));
				}
				else
				{
					if (e.Result.ToString() == GetString(180764))
					{
						ShowMessage(GetOperatorSequence());
					}
					else if (e.Result.ToString().StartsWith(GetString(181508)))
					{
						// Only a result split into at least three '|' parts shows a message, built
						// from parts 1 and 2. Fewer parts show nothing.
						string[] array3 = e.Result.ToString().Split(new char[] { '|' });
						if (array3.Length > 2)
						{
							ShowMessage(string.Format(GetInfoSource(), new string[] { DecodeUrlText(array3[1]), DecodeUrlText(array3[2]) }));
						}
					}
					else if (e.Result.ToString() == GetString(181530))
					{
						DataTable dataTable = GetOperatorsTable(this.operatorsDS1).GetChanges(DataRowState.Deleted);
						if (dataTable != null && dataTable.Rows.Count > 0)
						{
							List<string> list = new List<string>();
							string text2 = string.Empty;
							foreach (DataRow dataRow3 in dataTable.Rows)
							{
								// Deleted rows can only be read through their Original version.
								// The list keeps each name once.
								text2 = dataRow3[GetString(29158), DataRowVersion.Original].ToString();
								if (!list.Contains(text2))
								{
									list.Add(text2);
								}
							}
							if (list.Count > 0)
							{
								// Removal runs on a background thread, so it neither blocks the UI
								// nor keeps the process alive.
								Thread thread = new Thread(RemoveBindNames);
								thread.IsBackground = true;
								thread.Start(list);
							}
						}
						// This must follow the collection of names, because AcceptChanges drops
						// the deleted rows.
						this.operatorsDS1.AcceptChanges();
						if (this.hasChanges)
						{
							ApplyPendingChanges();
						}
						else
						{
							this.bindNames.Clear();
							ShowMessage(GetLocalDataSet());
							this.hasChanges = false;
							this.parameterTable = null;
							this.tabControl.Enabled = (this.buttonPanel.Enabled = (this.cancelButton.Enabled = (this.applyButton2.Enabled = true)));
						}
					}
					else if (e.Result.ToString() == GetString(9148))
					{
						ShowMessage(GetLocalDataSet());
						this.tabControl.Enabled = (this.buttonPanel.Enabled = (this.cancelButton.Enabled = (this.applyButton2.Enabled = true)));
						this.hasChanges = false;
						this.parameterTable = null;
					}
					else
					{
						// Any other string is logged, and the tab control, button panel and cancel
						// button are re-enabled only when pendingAction matches.
						if (this.pendingAction == GetString(179852))
						{
							this.tabControl.Enabled = (this.buttonPanel.Enabled = (this.cancelButton.Enabled = (this.applyButton2.Enabled = true)));
						}
						else
						{
							this.applyButton2.Enabled = true;
						}
						LogMessage(e.Result.ToString());
						ShowMessage(GetOperatorList());
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions here are logged but not shown to the user.
				LogMessage(string.Concat(GetString(182644), ex.ToString()));
			}
		}

		private void RemoveBindNames(object state)
		{
			// A null or empty list returns without any call. An aborted thread ends silently.
			List<string> list = state as List<string>;
			try
			{
				if (list == null || list.Count == 0)
				{
					return;
				}
				new SettingsManage().DeleteBindNames(list);
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				LogMessage(string.Concat(GetString(179572), ex.ToString()));
			}
		}

		/// <summary>
		/// The step size shrinks as the bar fills. Starting from 0, twelve ticks reach 62.4 (bar
		/// 62), and the thirteenth reaches 67.6 (bar 68), after which steps drop to 1.6.
		/// </summary>
		private void AnimateProgress()
		{
			if (this.progressBar.Value < 65)
			{
				this.progressValue += 5.2;
			}
			else if (this.progressBar.Value < 85)
			{
				this.progressValue += 1.6;
			}
			else if (this.progressBar.Value < 95)
			{
				this.progressValue += 0.2;
			}
			else if (this.progressBar.Value < 100)
			{
				this.progressValue += 0.04;
			}
			else
			{
				return;
			}
			// progressValue is only copied to the bar while it is at most 100.
			if (this.progressValue <= 100.0)
			{
				this.progressBar.Value = Convert.ToInt32(this.progressValue);
			}
		}

		private void OnProgressTick(object sender, EventArgs e)
		{
			AnimateProgress();
		}

		private void OnClosingCheck(object sender, EventArgs e)
		{
			try
			{
				// Pumping messages while waiting lets the worker's completion event run on this
				// thread before Close.
				if (this.loadWorker.IsBusy)
				{
					this.loadWorker.CancelAsync();
				}
				while (this.loadWorker.IsBusy)
				{
					Application.DoEvents();
				}
				Close();
			}
			catch
			{
			}
		}

		private void OnNavigateBack(object sender, EventArgs e)
		{
			InitializeControls();
		}

		private void OnNextClick(object sender, EventArgs e)
		{
			GoToNextStep();
		}

		private void OnNoOpEvent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The field holds tokens wrapped in a separator S. An empty value starts as S, checking A
		/// gives SAS, then checking B gives SASBS, and unchecking A turns SAS into S, leaving SBS.
		/// </summary>
		private void OnOperatorSelectionChanged(object sender, EventArgs e)
		{
			if (this.tvOList.SelectedNode == null)
			{
				return;
			}
			DataRow row = (DataRow)FindOperatorByName(GetOperatorsTable(this.operatorsDS1), this.tvOList.SelectedNode.Text);
			if (row == null)
			{
				return;
			}
			string separator = GetString(40784);
			string value = row[GetString(164288)].ToString();
			if (string.IsNullOrEmpty(value))
			{
				value = separator;
			}
			for (int i = 0; i < this.checkedListBox3.Items.Count; i++)
			{
				string item = this.checkedListBox3.Items[i].ToString();
				// Each item text must contain this marker, since a missing marker gives IndexOf -1
				// and Substring throws.
				item = item.Substring(0, item.IndexOf(GetString(37796)));
				if (this.checkedListBox3.GetItemChecked(i))
				{
					if (value.IndexOf(separator + item + separator) == -1)
					{
						value = value + item + separator;
					}
				}
				else if (value.IndexOf(separator + item + separator) != -1)
				{
					value = value.Replace(separator + item + separator, separator);
				}
			}
			// Writing the value back marks the row as changed in the dataset.
			row[GetString(164288)] = value;
		}
	}
}
