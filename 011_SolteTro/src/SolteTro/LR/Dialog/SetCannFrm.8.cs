/*
 * Finishes a background job whose result arrives either as a stream of text records or as a status
 * value. A stream is parsed line by line into new rows of the dataset's table. The dataset is then
 * committed, saved to filePath and stamped with a time built from downloadSize. Finally the lookup
 * lists and table view are refreshed and the controls are re-enabled. Status values instead reload
 * the saved file, show an information message, save edits, or report failure. A second handler
 * passes progress percentages to the progress bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
	public partial class SetCannFrm : Form
	{
		/// <summary>
		/// Does nothing when the worker was cancelled. Any exception escaping the branches below is
		/// caught at the end and reported instead of propagating.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
		{
			try {
				if (!b.Cancelled) {
					try {
						// The bar is set to full and hidden, and the status label shows the
						// session text. Failures in these UI updates are swallowed so they cannot
						// stop result handling.
						SetProgressValue(progressBar, 100);
						SetToolItemVisible(progressBar, false);
						SetToolStripItemText(statusLabel, ReadUserSession());
					} catch {
					}
					if (!b.Cancelled) {
						if (GetWorkerError(b) != null) {
							ShowMessage(GetExceptionMessage(GetWorkerError(b)));
						} else {
							if (GetWorkerResult(b) == null) {
								ShowMessage(GetFailureText());
							} else {
								// This is an exact type test, so a subclass of MemoryStream would
								// not match and would fall through to the text comparisons.
								if (GetWorkerResult(b).GetType() == typeof(MemoryStream)) {
									MemoryStream memoryStream = (MemoryStream)GetWorkerResult(b);
									char c = ' ';
									StreamReader streamReader;
									streamReader = new StreamReader(memoryStream);
									string text;
									// Loops until ReadTextLine returns null at the end of the
									// stream.
									for (; ; ) {
										text = (string)ReadTextLine(streamReader);
										if (text == null) {
											break;
										}
										// Splits on single spaces, so two spaces in a row yield an
										// empty field. For example, "a b  c d e f g h" gives nine
										// fields, the third of them empty.
										string[] array = text.Split(new char[] {
											c
										});
										// Lines with fewer than eight fields are skipped. Field 3
										// is never read.
										if (array.Length > 7) {
											try {
												DataRow dataRow = (DataRow)CreateDataRow(GetCannTable(lR_CannDS1));
												SetRowValue(dataRow, LookupText(14698), ConvertValue(array[0]));
												SetRowValue(dataRow, LookupText(29396), ConvertValue(array[1]));
												// An empty third field stores -1 rather than a
												// converted value.
												if (IsNullOrEmptyText(array[2])) {
													SetRowValue(dataRow, LookupText(430454), -1);
												} else {
													SetRowValue(dataRow, LookupText(430454), ConvertValue(array[2]));
												}
												// Fields 4, 5 and 7 are written only when non-empty,
												// so otherwise the column keeps the new row's
												// default. Fields 0, 1 and 6 are always written.
												if (StringNotEquals(array[4], "")) {
													SetRowValue(dataRow, LookupText(430474), ConvertValue(array[4]));
												}
												if (StringNotEquals(array[5], "")) {
													SetRowValue(dataRow, LookupText(430496), ConvertValue(array[5]));
												}
												SetRowValue(dataRow, LookupText(1238), ConvertValue(array[6]));
												if (StringNotEquals(array[7], "")) {
													SetRowValue(dataRow, LookupText(430508), ConvertValue(array[7]));
												}
												// If conversion or adding throws, that row is
												// dropped by the empty catch and parsing continues
												// with the next line.
												AddDataRow(GetDataTableRows(GetCannTable(lR_CannDS1)), dataRow);
											} catch {
											}
										}
									}
									// Reader and stream are closed before the dataset is committed
									// and written to filePath.
									CloseReader(streamReader);
									CloseStream(memoryStream);
									CommitChanges(lR_CannDS1);
									SaveDataSet(lR_CannDS1, filePath);
									// The DateTime(long) constructor takes ticks, so downloadSize
									// is used as a tick count; for example, 0 gives
									// DateTime.MinValue.
									SetFileTime(filePath, new DateTime(downloadSize));
									RefreshItems();
									RefreshTypes();
									RefreshNames();
									RefreshTable(cannTable);
									// Re-enables every form control except the two whose names
									// match the looked-up texts; those keep their current state.
									foreach (Control control in Controls) {
										if (StringNotEquals(GetControlName(control), LookupText(56856)) && StringNotEquals(GetControlName(control), LookupText(64708))) {
											SetControlEnabled(control, true);
										}
									}
									// Does the same inside ContentPanel, skipping one named
									// control.
									foreach (Control control2 in ContentPanel.Controls) {
										if (StringNotEquals(GetControlName(control2), LookupText(56838))) {
											SetControlEnabled(control2, true);
										}
									}
								} else {
									// Non-stream results are turned into text with
									// CheckStringValue and compared with looked-up values to
									// choose a branch.
									if (StringEquals(CheckStringValue(GetWorkerResult(b)), LookupText(625894)) || StringEquals(CheckStringValue(GetWorkerResult(b)), LookupText(730574))) {
										// Either of two results replaces the in-memory dataset
										// with the one read from filePath, then refreshes and
										// re-enables controls as the stream branch does.
										lR_CannDS1 = (DS.CannDS)ReadDataSet(filePath);
										CommitChanges(lR_CannDS1);
										RefreshItems();
										RefreshTypes();
										RefreshNames();
										RefreshTable(cannTable);
										foreach (Control control3 in Controls) {
											if (StringNotEquals(GetControlName(control3), LookupText(56856)) && StringNotEquals(GetControlName(control3), LookupText(64708))) {
												SetControlEnabled(control3, true);
											}
										}
										foreach (Control control4 in ContentPanel.Controls) {
											if (StringNotEquals(GetControlName(control4), LookupText(56838))) {
												SetControlEnabled(control4, true);
											}
										}
									} else if (StringEquals(CheckStringValue(GetWorkerResult(b)), LookupText(180764))) {
										ShowMessage(GetInfoText());
									} else {
										// Commits, refreshes only the table and re-enables
										// controls. When IsReadOnly is set, two specifically named
										// controls are disabled instead.
										if (StringEquals(CheckStringValue(GetWorkerResult(b)), LookupText(181530))) {
											CommitChanges(lR_CannDS1);
											RefreshTable(cannTable);
											foreach (Control control5 in Controls) {
												if (StringNotEquals(GetControlName(control5), LookupText(56856)) && StringNotEquals(GetControlName(control5), LookupText(64708))) {
													if (!IsReadOnly || (!StringEquals(GetControlName(control5), LookupText(36544)) && !StringEquals(GetControlName(control5), LookupText(69384)))) {
														SetControlEnabled(control5, true);
													} else {
														SetControlEnabled(control5, false);
													}
												}
											}
											foreach (Control control6 in ContentPanel.Controls) {
												if (StringNotEquals(GetControlName(control6), LookupText(56838))) {
													if (!IsReadOnly || (!StringEquals(GetControlName(control6), LookupText(36544)) && !StringEquals(GetControlName(control6), LookupText(69384)))) {
														SetControlEnabled(control6, true);
													} else {
														SetControlEnabled(control6, false);
													}
												}
											}
											// The save and timestamp happen after the controls are
											// updated, followed by the completion message.
											SaveDataSet(lR_CannDS1, filePath);
											SetFileTime(filePath, new DateTime(downloadSize));
											ShowMessage(GetSaveDoneText());
										} else {
											// Any other result is treated as failure. With the
											// matching filter all controls come back; otherwise
											// only actionButton is enabled.
											if (TextMatches(SelectedFilter, LookupText(730846))) {
												foreach (Control control7 in Controls) {
													if (StringNotEquals(GetControlName(control7), LookupText(56856)) && StringNotEquals(GetControlName(control7), LookupText(64708))) {
														SetControlEnabled(control7, true);
													}
												}
												foreach (Control control8 in ContentPanel.Controls) {
													if (StringNotEquals(GetControlName(control8), LookupText(56838))) {
														SetControlEnabled(control8, true);
													}
												}
											} else {
												actionButton.Enabled = true;
											}
											ShowMessage(GetFailureText());
										}
									}
								}
							}
						}
					}
				}
			} catch (Exception value) {
				// Reports the exception message and stack trace joined with looked-up label texts.
				ReportError(ConcatFourStrings(LookupText(59008), GetExceptionMessage(value), LookupText(40770), GetStackTrace(value)));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnWorkerProgressChanged(object a, ProgressChangedEventArgs b)
		{
			try {
				// Exceptions from setting the bar are swallowed so they do not propagate out of
				// this handler.
				SetProgressValue(progressBar, b.ProgressPercentage);
			} catch {
			}
		}
	}
}
