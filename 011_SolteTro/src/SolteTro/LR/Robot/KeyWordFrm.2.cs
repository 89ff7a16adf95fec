/*
 * Handles the end of the form's background work: it reads the worker's outcome and updates the
 * grids, paging controls and messages. An import returns a MemoryStream holding two sections split
 * by "$"; these are parsed into the keyword-kind table and the results table, and then the page
 * count is recomputed. Every other outcome is chosen first by the static currentAction and then by
 * the label string returned as the result. Each branch re-enables the same set of controls, resets
 * and hides the progress bar, stops refreshTimer and shows a message. The finally block then
 * reloads or re-pages the view depending on the result string and refreshes the button states.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
	public partial class KeyWordFrm : Form
	{
		private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
		{
			// Because this return comes before the try, the finally block does not run on
			// cancellation, so the page is not reloaded and UpdateButtonStates is not called.
			if (b.Cancelled)
			{
				return;
			}
			bool enabled;
			try
			{
				// A worker exception is only shown as a message here; the finally block still runs
				// with an empty result string.
				if (b.Error != null)
				{
					MessageBox.Show(b.Error.Message);
					return;
				}
				if (b.Result == null)
				{
					MessageBox.Show(this.LoadPrimaryData());
					return;
				}
				// currentAction is tested before any result label, so while it is Import, Query or
				// Edit the label branches further down are never reached.
				if (KeyWordFrm.currentAction == "Import")
				{
					// Under Import, a result of any other type does nothing in the try block, and
					// only the finally logic applies.
					if (b.Result.GetType() == typeof(MemoryStream))
					{
						MemoryStream memoryStream = (MemoryStream)b.Result;
						StreamReader streamReader = new StreamReader(memoryStream);
						// A single space separates the fields on each line of both sections.
						char c = ' ';
						string text = streamReader.ReadToEnd();
						if (text != null)
						{
							// Parsing needs exactly one "$" in the text. For example, "k1 k2
							// k3\r\n$r1 r2 r3 r4" gives two parts. Any other count skips both
							// tables, but the paging below is still recomputed.
							string[] array = text.Split(new string[]
							{
								"$"
							}, StringSplitOptions.None);
							if (array.Length == 2)
							{
								// The keyword-kind section replaces the table only once layoutDone
								// is set; otherwise that section is ignored.
								if (!string.IsNullOrEmpty(array[0]) && this.layoutDone)
								{
									this.dsKeyWordKind.Clear();
									string[] array2 = array[0].Split(new string[]
									{
										"\r\n"
									}, StringSplitOptions.None);
									// Lines with fewer than three fields are skipped, such as the
									// empty string left after a trailing CRLF.
									for (int i = 0; i < array2.Length; i++)
									{
										string[] array3 = array2[i].Split(new char[]
										{
											c
										});
										if (array3.Length >= 3)
										{
											DataRow dataRow = this.dsKeyWordKind.KeyWordKind.NewRow();
											for (int j = 0; j < this.dsKeyWordKind.KeyWordKind.Columns.Count; j++)
											{
												// Fields map to columns by position and are
												// URL-decoded, so a value with a space must arrive
												// encoded for the split to stay aligned.
												dataRow[j] = HttpUtility.UrlDecode(array3[j]);
											}
											this.dsKeyWordKind.KeyWordKind.Rows.Add(dataRow);
										}
									}
									// AcceptChanges marks the loaded rows as unchanged so they do
									// not appear as pending edits.
									this.dsKeyWordKind.AcceptChanges();
									this.PopulateKeyWords();
								}
								if (!string.IsNullOrEmpty(array[1]))
								{
									this.robotData.Clear();
									string[] array4 = array[1].Split(new string[]
									{
										"\r\n"
									}, StringSplitOptions.None);
									for (int k = 0; k < array4.Length; k++)
									{
										string[] array5 = array4[k].Split(new char[]
										{
											c
										});
										// Result lines need at least four fields; shorter lines,
										// including a trailing empty one, are dropped.
										if (array5.Length >= 4)
										{
											DataRow dataRow = this.robotData.Results.NewRow();
											for (int l = 0; l < this.robotData.Results.Columns.Count; l++)
											{
												if (this.robotData.Results.Columns[l].ColumnName == "CreateTime" || this.robotData.Results.Columns[l].ColumnName == "ModifyTime")
												{
													// CreateTime and ModifyTime are sent as tick counts
													// (100-nanosecond units) and rebuilt into DateTime
													// values. Every other column takes the decoded
													// string.
													dataRow[l] = new DateTime(Convert.ToInt64(HttpUtility.UrlDecode(array5[l])));
												}
												else
												{
													dataRow[l] = HttpUtility.UrlDecode(array5[l]);
												}
											}
											this.robotData.Results.Rows.Add(dataRow);
										}
									}
									this.robotData.AcceptChanges();
								}
							}
						}
						// The reader and the stream are closed only on this path; a throw before
						// this point leaves them to the garbage collector.
						streamReader.Close();
						memoryStream.Close();
						this.resultsGrid.Enabled = true;
						this.FlushMemory();
						int num;
						// This is ceiling division of pageTotal by currentPage. For example, 25
						// and 10 give a quotient of 2 and a remainder of 5, so maxCount becomes 3.
						this.maxCount = Math.DivRem(this.pageTotal, this.currentPage, out num);
						if (num != 0)
						{
							this.maxCount++;
						}
						// The label is built as the loaded text, then "$", the total, "/$" and the
						// page count.
						this.pageInfoLabel.Text = string.Concat(new string[]
						{
							this.LoadSecondaryData(),
							"$",
							this.pageTotal.ToString(),
							"/$",
							this.maxCount.ToString()
						});
						// The page-number box is usable only when there is at least one page.
						if (this.maxCount > 0)
						{
							this.minimumTextBox.Enabled = true;
						}
						else
						{
							this.minimumTextBox.Enabled = false;
						}
						// Each chained assignment stores the condition in enabled so the paired
						// link gets the same state. First and previous need expectedCount above 1;
						// last and next need pages beyond expectedCount.
						this.firstPageLink.Enabled = (enabled = (this.expectedCount > 1));
						this.prevPageLink.Enabled = enabled;
						this.lastPageLink.Enabled = (enabled = (this.maxCount > this.expectedCount));
						this.nextPageLink.Enabled = enabled;
						this.goPageLink.Enabled = false;
						// enabled is set to true once and then copied to every interactive
						// control.
						this.addButton2.Enabled = (enabled = true);
						this.editButton.Enabled = enabled;
						this.refreshButton.Enabled = enabled;
						this.resultsGrid.Enabled = enabled;
						this.fieldCombo.Enabled = enabled;
						this.categoryCombo.Enabled = enabled;
						this.filterGroup.Enabled = enabled;
						this.filterGroup2.Enabled = enabled;
						this.addButton.Enabled = enabled;
						this.keywordBox.Enabled = enabled;
						this.buttonPanel.Enabled = enabled;
						this.mainToolStrip.Enabled = enabled;
						// The bar is set to full before it is hidden, and progressValue goes back
						// to zero for the next run.
						this.progressBar.Value = 100;
						this.progressValue = 0.0;
						this.progressBar.Visible = false;
						this.statusLabel.Text = this.LoadLrSiteList();
						this.refreshTimer.Enabled = false;
						this.UseWaitCursor = false;
					}
				}
				else if (KeyWordFrm.currentAction == "Query")
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					// Query only restores the controls and shows its message; the tables are left
					// as they were.
					MessageBox.Show(this.LoadFcnSettings());
				}
				else if (KeyWordFrm.currentAction == "Edit")
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					// A save under Edit reads lastResponse as a number, and zero shows the success
					// text. A non-numeric value throws, which the catch below logs. These returns
					// still run the finally block, so "lblSave" reloads the page.
					if (b.Result.ToString().Equals("lblSave"))
					{
						if (this.lastResponse != "" && Convert.ToInt32(this.lastResponse) == 0)
						{
							MessageBox.Show("保存成功");
							return;
						}
						// A nonzero response code is inserted into the loaded format string and
						// shown to the user.
						MessageBox.Show(string.Format(this.LoadYPfRecords(), new object[]
						{
							this.lastResponse
						}));
						return;
					}
					else
					{
						// Any other Edit result shows a fixed loaded message and returns, so the
						// finally block only refreshes the button states.
						MessageBox.Show(this.LoadKjnRecords());
						return;
					}
				}
				else if (b.Result.ToString().Equals("lblCancel"))
				{
					// The label branches from here on run only when currentAction is none of
					// Import, Query or Edit.
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					MessageBox.Show(this.LoadHaoRecords(), this.LoadVrwRecords());
				}
				else if (b.Result.ToString().Equals("lblUpdate"))
				{
					// Accepting the changes first commits the grid's pending edits as the new
					// baseline.
					this.robotData.AcceptChanges();
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					MessageBox.Show(this.LoadPzTQRecords());
				}
				else if (b.Result.ToString().Equals("lblImport"))
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					// UpdateButtonStates runs here, after the blanket enable, and runs again in
					// the finally block.
					this.UpdateButtonStates();
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					MessageBox.Show(this.LoadAaLRecords(), this.LoadVrwRecords());
				}
				else if (b.Result.ToString().Equals("lblSave"))
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					MessageBox.Show(this.LoadVcRecords(), this.LoadVrwRecords());
				}
				else if (b.Result.ToString().Equals("lblDelete"))
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					MessageBox.Show(this.LoadCmeRecords(), this.LoadVrwRecords());
				}
				else
				{
					this.addButton2.Enabled = (enabled = true);
					this.editButton.Enabled = enabled;
					this.refreshButton.Enabled = enabled;
					this.resultsGrid.Enabled = enabled;
					this.fieldCombo.Enabled = enabled;
					this.categoryCombo.Enabled = enabled;
					this.filterGroup.Enabled = enabled;
					this.filterGroup2.Enabled = enabled;
					this.addButton.Enabled = enabled;
					this.keywordBox.Enabled = enabled;
					this.buttonPanel.Enabled = enabled;
					this.mainToolStrip.Enabled = enabled;
					this.progressBar.Value = 100;
					this.progressValue = 0.0;
					this.progressBar.Visible = false;
					this.statusLabel.Text = this.LoadLrSiteList();
					this.refreshTimer.Enabled = false;
					this.UseWaitCursor = false;
					// An unrecognised result string is written to the log before the generic
					// message is shown.
					this.WriteLog(b.Result.ToString());
					MessageBox.Show(this.LoadPrimaryData());
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, and the finally block still runs after
				// them.
				this.WriteLog("OnWorkerCompleted error: " + ex.ToString());
			}
			finally
			{
				// An error or a null result maps to an empty string, so the comparisons below
				// never touch b.Result in those cases.
				string finalResult = (b.Error != null || b.Result == null) ? string.Empty : b.Result.ToString();
				if (finalResult.Equals("lblSave"))
				{
					// Setting layoutDone before ReloadPage lets the next import response
					// repopulate the keyword kinds.
					this.layoutDone = true;
					this.ReloadPage();
				}
				else if (finalResult.Equals("lblImport"))
				{
					// This branch applies only when expectedCount equals maxCount; on any other
					// page the view is simply reloaded.
					if (this.expectedCount == this.maxCount)
					{
						int rowCount = this.robotData.Results.Rows.Count;
						if (rowCount > 0)
						{
							// One is subtracted from the total and the pages are recounted. For
							// example, with pageTotal 21 and currentPage 10, the total becomes 20
							// and maxCount becomes 2 with no remainder.
							this.pageTotal--;
							int num;
							this.maxCount = Math.DivRem(this.pageTotal, this.currentPage, out num);
							if (num != 0)
							{
								this.maxCount++;
							}
							this.pageInfoLabel.Text = string.Concat(new string[]
							{
								this.LoadSecondaryData(),
								"$",
								this.pageTotal.ToString(),
								"/$",
								this.maxCount.ToString()
							});
							this.firstPageLink.Enabled = (enabled = (this.expectedCount > 1));
							this.prevPageLink.Enabled = enabled;
							this.lastPageLink.Enabled = (enabled = (this.maxCount > this.expectedCount));
							this.nextPageLink.Enabled = enabled;
							this.goPageLink.Enabled = false;
						}
						else
						{
							// If the results table is empty and the page box shows more than 1,
							// expectedCount steps back one page before the reload. The box text
							// must parse as an integer here.
							if (int.Parse(this.minimumTextBox.Text) > 1)
							{
								this.expectedCount--;
								this.minimumTextBox.Text = this.expectedCount.ToString();
							}
							this.layoutDone = true;
							this.ReloadPage();
						}
					}
					else
					{
						this.layoutDone = true;
						this.ReloadPage();
					}
				}
				else if (KeyWordFrm.currentAction == "Import")
				{
					// An import that leaves pageTotal at zero or below shows a notice, whatever
					// the parse produced.
					if (this.pageTotal <= 0)
					{
						MessageBox.Show(this.LoadBdzRecords(), this.LoadVrwRecords());
					}
				}
				// This runs after every outcome except cancellation.
				this.UpdateButtonStates();
			}
		}

		/// <summary>
		/// Number of pages, computed as pageTotal divided by currentPage and rounded up.
		/// </summary>
		private int maxCount;

		/// <summary>
		/// Total count used for the page label and the page computation. It drops by one in the
		/// "lblImport" finally path.
		/// </summary>
		private int pageTotal;

		/// <summary>
		/// Divisor in the page computation; a zero value would make Math.DivRem throw.
		/// </summary>
		private int currentPage;

		/// <summary>
		/// Page position shown in minimumTextBox and compared with maxCount to enable the
		/// navigation links.
		/// </summary>
		private int expectedCount;

		/// <summary>
		/// Progress accumulator, reset to zero whenever a run finishes.
		/// </summary>
		private double progressValue;

		/// <summary>
		/// Response text checked after an Edit save; an empty string skips the numeric check.
		/// </summary>
		private string lastResponse;
	}
}
