/*
 * Exports the history message query result from a BackgroundWorker in one of two modes, chosen by
 * comparing ExportStatus with resource strings. The spreadsheet mode writes rows through
 * NPOIHelper. It adds two computed string columns per row, a level from two counts checked against
 * thresholds from sessionTypeSet and a formatted minutes text, and starts a new sheet after 59999
 * data rows. The text mode streams a header, one block per row from BuildMessageDetailHtml, and
 * closing text into a single file, reporting progress and checking cancellation on each row. Both
 * modes load rows with QueryHistoryMessages and pass each row through NormalizeMessageRow before
 * writing, and they report back through e.Result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using WeiXin.Manager;

namespace WeiXin
{
	public partial class WeiXinHistoryMessageView : Form
	{
		/// <summary>
		/// Runs on the worker thread. e.Argument is an object array whose items 0 and 1 are the
		/// start and end DateTime and item 2 is the target file (spreadsheet) or header text (text
		/// mode).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunHistoryExport(object sender, DoWorkEventArgs e)
		{
			// Applies the configured language to this thread's UI culture so that resource lookups
			// made during the export use that language.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)ForwardToConverter(GetSettingsLanguage(GetAppSettings())));
			BackgroundWorker worker = sender as BackgroundWorker;
			try
			{
				if (ExportStatus == (string)GetResourceString(63386))
				{
					object[] args = (object[])e.Argument;
					bool finished = false;
					// In this mode cancellation is checked only here, before any work starts, and
					// not inside the row loop.
					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					try
					{
						string fileName = args[2].ToString();
						NPOIHelper helper = new NPOIHelper(fileName);
						SetSaveFile(helper, fileName);
						int sheetIndex = 0;
						try
						{
							try
							{
								DataTable table = QueryHistoryMessages();
								if (table != null && table.Rows.Count > 0)
								{
									int rowIndex = 0;
									int columnIndex = 0;
									// Adds the level and duration columns to the table so that the
									// name-based writes further down succeed; grid columns bound
									// to these names will then export them.
									DataColumn column = new DataColumn();
									column.ColumnName = (string)GetResourceString(548722);
									column.DataType = typeof(string);
									table.Columns.Add(column);
									column = new DataColumn();
									column.ColumnName = (string)GetResourceString(548792);
									column.DataType = typeof(string);
									table.Columns.Add(column);
									foreach (DataRow row in table.Rows)
									{
										NormalizeMessageRow(row);
										string level = string.Empty;
										if (sessionTypeSet != null)
										{
											int clientCount = 0;
											int userCount = 0;
											if (!string.IsNullOrEmpty(row[(string)GetResourceString(200282)].ToString()))
											{
												clientCount = ParseStringToInt(row[(string)GetResourceString(200282)].ToString());
											}
											if (!string.IsNullOrEmpty(row[(string)GetResourceString(200324)].ToString()))
											{
												userCount = ParseStringToInt(row[(string)GetResourceString(200324)].ToString());
											}
											// The branches run in order, so a row takes the first
											// level it matches. For example, if tier A needs 10
											// clients and 5 users and tier B needs 5 and 2, then 7
											// clients and 3 users fail A and get B.
											if (clientCount == 0 && userCount == 0)
											{
												level = (string)GetResourceString(547662);
											}
											else if (clientCount > 0 && userCount == 0)
											{
												level = (string)GetResourceString(547650);
											}
											else if (clientCount >= GetAClientNum(GetSessionTypeParam(sessionTypeSet)) && userCount >= GetAUserNum(GetSessionTypeParam(sessionTypeSet)))
											{
												level = (string)GetResourceString(420506);
											}
											else if (clientCount >= GetBClientNum(GetSessionTypeParam(sessionTypeSet)) && userCount >= GetBUserNum(GetSessionTypeParam(sessionTypeSet)))
											{
												level = (string)GetResourceString(420434);
											}
											else if (clientCount >= GetCClientNum(GetSessionTypeParam(sessionTypeSet)) && userCount >= GetCUserNum(GetSessionTypeParam(sessionTypeSet)))
											{
												level = (string)GetResourceString(420318);
											}
											else
											{
												level = (string)GetResourceString(554038);
											}
										}
										// The level stays empty when sessionTypeSet is null.
										row[(string)GetResourceString(548722)] = level;
										if (!string.IsNullOrEmpty(row[(string)GetResourceString(554050)].ToString()))
										{
											row[(string)GetResourceString(548792)] = FormatMinutesAsText(ParseStringToDouble(row[(string)GetResourceString(554050)].ToString()));
										}
										// The first row opens sheet 1, and a reset after 59999
										// rows opens the next sheet. Data starts at sheet row 3,
										// below a title row, a date-range row and a header row, so
										// the 60000th record lands on sheet 2 at row 3.
										if (rowIndex == 59999 || rowIndex == 0)
										{
											rowIndex = 0;
											sheetIndex++;
											string newSheetName = GetResourceString(63414) + sheetIndex.ToString();
											WriteCell(helper, newSheetName, 0, 0, string.Concat(GetSecondaryStore(), GetResourceString(62676), GetStoredValueA()));
											// Replaces two placeholders in the stored template
											// with the local start and end times taken from
											// args[0] and args[1].
											WriteCell(helper, newSheetName, 1, 0, GetStoredValueB() + ((string)GetStoredValueC()).Replace((string)GetResourceString(101372), ConvertToLocalDateTime((DateTime)args[0]).ToString()).Replace((string)GetResourceString(101384), ConvertToLocalDateTime((DateTime)args[1]).ToString()));
											columnIndex = 0;
											foreach (DataGridViewColumn gridColumn in MessageGrid.Columns)
											{
												if (gridColumn.Visible)
												{
													WriteCell(helper, newSheetName, 2, columnIndex++, gridColumn.HeaderText);
												}
											}
											SetColumnWidth(helper, newSheetName, 15);
										}
										string sheetName = GetResourceString(63414) + sheetIndex.ToString();
										columnIndex = 0;
										foreach (DataGridViewColumn gridColumn in MessageGrid.Columns)
										{
											if (gridColumn.Visible)
											{
												// Only visible grid columns are written, each looked
												// up in the row by its DataPropertyName, so header
												// and value positions line up.
												WriteCell(helper, sheetName, rowIndex + 3, columnIndex++, row[gridColumn.DataPropertyName].ToString());
											}
										}
										rowIndex++;
									}
									finished = true;
								}
							}
							catch (Exception ex)
							{
								LogDebugMessage(ex.ToString());
							}
						}
						finally
						{
							finished = true;
						}
						try
						{
							try
							{
								if (finished)
								{
									SaveWorkbook(helper);
								}
							}
							catch (Exception ex)
							{
								e.Result = GetResourceString(14732);
								LogException(ex);
							}
						}
						finally
						{
							// Progress 100 is reported whether or not the save threw.
							worker.ReportProgress(100, GetExternalValue2());
						}
						if (finished)
						{
							e.Result = new string[]
							{
								(string)GetResourceString(63428),
								args[2].ToString()
							};
						}
						else
						{
							e.Result = new string[]
							{
								(string)GetResourceString(63462)
							};
						}
					}
					catch (Exception ex)
					{
						ShowMessageBox(ex.Message);
					}
				}
				else if (ExportStatus == (string)GetResourceString(100292))
				{
					// Uses args[3] as the text written before the rows and args[5] as the file
					// name pattern. Item 4 is not read here.
					object[] args = (object[])e.Argument;
					string header = args[2].ToString();
					string bodyStart = args[3].ToString();
					string filePattern = args[5].ToString();
					int rowIndex = 1;
					DataTable table = QueryHistoryMessages();
					int total = table.Rows.Count;
					int fileIndex = 1;
					int pageIndex = 1;
					// The placeholder in the pattern is filled with the current rowIndex, which is
					// 1 at this point.
					StreamWriter writer = (StreamWriter)CreateTextWriter(filePattern.Replace((string)GetResourceString(36730), rowIndex.ToString()));
					writer.Write(header);
					writer.WriteLine(GetResourceString(101014));
					writer.Write(bodyStart);
					foreach (DataRow row in table.Rows)
					{
						NormalizeMessageRow(row);
						// Integer percentage of processed rows; row 50 of 200 gives 25.
						int progress = rowIndex * 100 / total;
						worker.ReportProgress(progress, string.Format((string)GetTertiaryValue(), pageIndex, fileIndex));
						if (worker.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						writer.Write(BuildMessageDetailHtml((DateTime)args[0], (DateTime)args[1], row, rowIndex));
						rowIndex++;
					}
					writer.WriteLine(GetResourceString(101556));
					writer.WriteLine(GetResourceString(101576));
					writer.Close();
					worker.ReportProgress(100, GetExternalValue2());
					e.Result = new string[]
					{
						ExportStatus,
						filePattern.Replace((string)GetResourceString(36730), (string)GetResourceString(10860))
					};
				}
			}
			catch (Exception ex)
			{
				// Any failure leaves a plain message string in e.Result instead of a string array.
				LogDebugMessage(GetResourceString(102316) + ex.ToString());
				e.Result = ex.Message;
			}
		}

		/// <summary>
		/// Fills the SQL template from resources with corpCode, a fixed resource value, deptCode,
		/// branchCode, a filter and an empty sixth argument. The filter becomes a prefix plus
		/// sessionInfo when sessionInfo is set. The query runs on the cache database context with
		/// queryParameters, and the context is disposed after the read.
		/// </summary>
		private DataTable QueryHistoryMessages()
		{
			string sql = (string)GetResourceString(417222);
			string filter = (string)GetResourceString(417296);
			if (!string.IsNullOrEmpty(sessionInfo))
			{
				filter = GetResourceString(11734) + sessionInfo;
			}
			sql = string.Format(sql, corpCode, GetResourceString(200138), deptCode, branchCode, filter, "");
			DataTable table = new DataTable();
			using (WeiXinDBContext db = (WeiXinDBContext)GetCacheDbContext())
			{
				table = db.ExecuteReader(sql, (string)GetResourceString(200138), queryParameters.ToArray());
			}
			return table;
		}

		/// <summary>
		/// Rewrites the comma-separated column as a joined list without empty parts or parts
		/// already present in the joined text. When no current WeiXin code is set, it also fills
		/// the name column by looking up the value in another column of the same row.
		/// </summary>
		private void NormalizeMessageRow(DataRow row)
		{
			string names = string.Empty;
			string[] parts = row[(string)GetResourceString(10522)].ToString().Split(new char[] { ',' });
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i];
				if (!string.IsNullOrEmpty(part) && !names.Contains(part))
				{
					if (!string.IsNullOrEmpty(names))
					{
						names += GetResourceString(40778);
					}
					names += part;
				}
			}
			row[(string)GetResourceString(10522)] = names;
			if (string.IsNullOrEmpty(CurrentWeiXinCode))
			{
				row[(string)GetResourceString(5558)] = GetGlobalWeiXinName(LoadWeiXinGlobal(row[(string)GetResourceString(5582)].ToString()));
			}
		}
	}
}
