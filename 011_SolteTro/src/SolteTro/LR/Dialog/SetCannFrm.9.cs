/*
 * Runs a report export and a report import on background workers and reports their outcomes on the
 * form. The export worker writes the CannDS table into the workbook at filePath2 through
 * NPOIHelper, with column names in sheet row 0 and data from row 1. The import worker reads
 * filePath2 either as XML spreadsheet text or through the Excel reader, and passes a non-empty
 * table to FillImportTable. The workers put a looked-up result string in DoWorkEventArgs.Result,
 * and the completion handlers compare it against the same lookups to pick a message. The static
 * members at the end are thin casting wrappers over WinForms, component and grid calls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// 导入报表
	/// </summary>
	public partial class SetCannFrm : Form
	{
		/// <summary>
		/// Clears progress, then maps the result that ExportInBackground sets: cancellation shows
		/// nothing and an error shows its message. A null result or the LookupText(14732) string
		/// shows the export-failed text, and LookupText(460494) shows the export-succeeded text.
		/// Any other string, such as an exception message, is shown as is. Exceptions raised while
		/// reporting are swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				UpdateProgress(0);
				if(IsCancelled(e))
				{
					return;
				}
				if(GetError(e) != null)
				{
					ShowMessage(GetExceptionMessage(GetError(e)));
					return;
				}
				// The null test comes first, so the string comparison only runs on a result that
				// exists.
				if(GetResult(e) == null || TextEquals(CheckStringValue(GetResult(e)), LookupText(14732)))
				{
					ShowMessage(GetExportFailedText());
					return;
				}
				if(TextEquals(CheckStringValue(GetResult(e)), LookupText(460494)))
				{
					ShowMessage(GetExportSucceededText());
				}
				else
				{
					ShowMessage(CheckStringValue(GetResult(e)));
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// e.Argument must be a CannDS. Result becomes LookupText(460494) after a successful save,
		/// LookupText(14732) if the save throws, or the exception message if an earlier step
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportInBackground(object sender, DoWorkEventArgs e)
		{
			NPOIHelper helper;
			SolteTro.LR.DS.CannDS cannDs;
			int progress, colIndex;
			try
			{
				helper=new NPOIHelper(filePath2);
				UpdateProgress(5);
				OpenWorkbook(helper, filePath2);
				UpdateProgress(5);
				cannDs=GetArgument(e) as SolteTro.LR.DS.CannDS;
				// With no dataset, no table or zero rows, filling is skipped but the workbook is
				// still saved, so the result can still be success.
				bool hasRows=cannDs != null && GetCannTable(cannDs) != null && GetInternalCollectionCount(GetDataTableRows(GetCannTable(cannDs))) != 0;
				if(hasRows)
				{
					IEnumerator rowEnumerator=(IEnumerator)GetCollectionEnumerator(GetDataTableRows(GetCannTable(cannDs)));
					try
					{
						while(EnumeratorMoveNext(rowEnumerator))
						{
							DataRow row=(DataRow)GetEnumeratorCurrent(rowEnumerator);
							// Blank or whitespace-only values in this column and the next are
							// replaced with -1; for example, "  " trims to "" and becomes -1.
							if(StringEquals(TrimText(CheckStringValue(GetDataRowValue(row, LookupText(430474)))), ""))
							{
								SetRowValue(row, LookupText(430474), (object)(-1));
							}
							if(StringEquals(TrimText(CheckStringValue(GetDataRowValue(row, LookupText(430496)))), ""))
							{
								SetRowValue(row, LookupText(430496), (object)(-1));
							}
						}
					}
					finally
					{
						IDisposable disposable=rowEnumerator as IDisposable;
						if(disposable != null)
						{
							DisposeObject(disposable);
						}
					}
					// Commits the -1 replacements before the table is written out.
					if(HasChanges(cannDs))
					{
						AcceptChanges(cannDs);
					}
					// The same value of 40 is reported after the header row and again after the
					// data rows; progress then goes to 100 after the save.
					progress=40;
					for(colIndex=0; colIndex < GetInternalCollectionCount(GetColumns(GetCannTable(cannDs))); colIndex++)
					{
						try
						{
							// A failing header cell is logged and skipped, so one bad column name
							// does not stop the export.
							SetCellValue(helper, LookupText(387924), 0, colIndex, CheckStringValue(GetColumnName(GetColumnAt(GetColumns(GetCannTable(cannDs)), colIndex))));
						}
						catch(Exception ex)
						{
							LogException(ex);
						}
					}
					UpdateProgress(progress);
					for(int rowIndex=0; rowIndex < GetInternalCollectionCount(GetDataTableRows(GetCannTable(cannDs))); rowIndex++)
					{
						for(colIndex=0; colIndex < GetInternalCollectionCount(GetColumns(GetCannTable(cannDs))); colIndex++)
						{
							try
							{
								// Table row r goes to sheet row r + 1 under the header. For a
								// table with 2 rows and 3 columns, this fills sheet rows 1 and 2,
								// columns 0 to 2.
								SetCellValue(helper, LookupText(387924), rowIndex + 1, colIndex, CheckStringValue(GetRowItem(GetRowAt(GetDataTableRows(GetCannTable(cannDs)), rowIndex), colIndex)));
							}
							catch(Exception ex)
							{
								LogException(ex);
							}
						}
					}
					UpdateProgress(progress);
				}
				try
				{
					// Progress is shown at 100 and then reset to 0 once the result is stored.
					SaveWorkbook(helper);
					UpdateProgress(100);
					SetResult(e, LookupText(460494));
					UpdateProgress(0);
				}
				catch(Exception ex)
				{
					SetResult(e, LookupText(14732));
					LogException(ex);
				}
			}
			catch(Exception ex)
			{
				SetResult(e, GetExceptionMessage(ex));
				LogException(ex);
			}
		}
		/// <summary>
		/// Copies the reported percentage onto progressBar. Exceptions are swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				SetProgressValue(progressBar, GetProgressPercentage(e));
			}
			catch
			{
			}
		}
		/// <summary>
		/// Zeroes and hides progressBar and restores statusLabel before checking the outcome, so
		/// the bar is cleared even after cancellation or failure. It handles the result that
		/// LoadXmlInBackground sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExportCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				FinishLoading();
				SetProgressValue(progressBar, 0);
				SetToolItemVisible(progressBar, false);
				SetToolStripItemText(statusLabel, ReadUserSession());
				if(IsCancelled(e))
				{
					return;
				}
				if(GetError(e) != null)
				{
					ShowMessage(GetExceptionMessage(GetError(e)));
					return;
				}
				// A null result also covers an import whose table came out empty, since the worker
				// then stores no result.
				if(GetResult(e) == null || TextEquals(CheckStringValue(GetResult(e)), LookupText(14732)))
				{
					ShowMessage(GetLoadFailedText());
					return;
				}
				// LookupText(731118) is the value the import worker stores after FillImportTable,
				// so the imported data is shown before the success text.
				if(TextEquals(CheckStringValue(GetResult(e)), LookupText(731118)))
				{
					ShowImportedData();
					ShowMessage(GetLoadSucceededText());
					return;
				}
				// Any other string is shown as an error, unless it contains the LookupText(731140)
				// text, in which case the warning text is shown instead.
				if(IndexOfText(CheckStringValue(GetResult(e)), LookupText(731140)) == -1)
				{
					ShowError(CheckStringValue(GetResult(e)));
				}
				else
				{
					ShowMessage(GetLoadWarningText());
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// With loadState 2, the file is first read as text to choose between XML parsing and the
		/// Excel reader. Any other loadState goes straight to ReadExcelTable and NormalizeTable.
		/// Result is set to LookupText(731118) only when the final table has rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadXmlInBackground(object sender, DoWorkEventArgs e)
		{
			try
			{
				StreamReader reader;
				string text;
				DataTable table;
				XmlDocument document;
				XmlElement root;
				XmlNodeList sheets, rows;
				int headerIndex;
				XmlNode header;
				XmlNode rowNode;
				DataRow dataRow;
				string cellText;
				DataTable sourceTable;
				if(loadState == 2)
				{
					reader=new StreamReader(filePath2);
					text=(string)ReadToEnd(reader);
					CloseReader(reader);
					table=null;
					// The whole file text is searched for either marker. If neither is found, the
					// file is treated as an Excel workbook.
					if(ContainsText(text, LookupText(731248)) || ContainsText(text, LookupText(731328)))
					{
						document=new XmlDocument();
						// Clearing XmlResolver stops the document from resolving external entities
						// or DTDs while it loads.
						document.XmlResolver=null;
						try
						{
							// If loading the file directly fails, the text read above goes through
							// RepairXmlText and is parsed from memory. A second failure reaches
							// the outer catch.
							LoadXmlFile(document, filePath2);
						}
						catch
						{
							text=(string)RepairXmlText(text);
							LoadXmlText(document, text);
						}
						root=(XmlElement)GetDocumentElement(document);
						sheets=(XmlNodeList)GetElementsByTagName(root, LookupText(31912));
						// Only the first matching element is used, and it must have at least one
						// child row. Otherwise table stays null and no result is set.
						if(sheets != null && GetNodeCount(sheets) > 0 && GetNodeCount(GetChildNodes(GetNodeListItem(sheets, 0))) > 0)
						{
							table=new DataTable();
							rows=(XmlNodeList)GetChildNodes(GetNodeListItem(sheets, 0));
							// ValidateNodes chooses which child row is the header. Each header
							// cell that has children becomes a column named by its first child's
							// text; a cell without children adds no column.
							headerIndex=ValidateNodes(rows);
							header=(XmlNode)GetXmlNodeAt(rows, headerIndex);
							IEnumerator cellEnumerator=(IEnumerator)GetNodeListEnumerator(GetChildNodes(header));
							try
							{
								while(EnumeratorMoveNext(cellEnumerator))
								{
									XmlNode cell=(XmlNode)GetEnumeratorCurrent(cellEnumerator);
									if(HasChildNodes(cell))
									{
										string columnName=(string)GetXmlNodeText(GetXmlNodeAt(GetChildNodes(cell), 0));
										AddColumn(GetColumns(table), new DataColumn(columnName));
									}
								}
							}
							finally
							{
								IDisposable disposable=cellEnumerator as IDisposable;
								if(disposable != null)
								{
									DisposeObject(disposable);
								}
							}
							// Data rows are read from child index 1 onward, so child 0 never
							// becomes a data row.
							for(int rowIndex=1; rowIndex < GetNodeCount(GetChildNodes(GetNodeListItem(sheets, 0))); rowIndex++)
							{
								rowNode=(XmlNode)GetXmlNodeAt(GetChildNodes(GetNodeListItem(sheets, 0)), rowIndex);
								dataRow=(DataRow)CreateDataRow(table);
								for(int cellIndex=0; cellIndex < GetNodeCount(GetChildNodes(rowNode)); cellIndex++)
								{
									if(HasChildNodes(GetXmlNodeAt(GetChildNodes(rowNode), cellIndex)))
									{
										cellText=(string)GetXmlNodeText(GetXmlNodeAt(GetChildNodes(GetXmlNodeAt(GetChildNodes(rowNode), cellIndex)), 0));
										// Values are placed by cell position, so a cell without
										// children leaves its slot unset and later cells keep
										// their positions.
										SetRowItem(dataRow, cellIndex, cellText);
									}
								}
								AddDataRow(GetDataTableRows(table), dataRow);
							}
						}
					}
					else
					{
						sourceTable=(DataTable)ReadExcelTable(filePath2);
						table=(DataTable)NormalizeTable(sourceTable);
					}
					// table is null here when the XML had no usable sheet element.
					if(table != null && GetInternalCollectionCount(GetDataTableRows(table)) != 0)
					{
						FillImportTable(table);
						SetResult(e, LookupText(731118));
					}
				}
				else
				{
					sourceTable=(DataTable)ReadExcelTable(filePath2);
					if(sourceTable != null && GetInternalCollectionCount(GetDataTableRows(sourceTable)) != 0)
					{
						FillImportTable((DataTable)NormalizeTable(sourceTable));
						SetResult(e, LookupText(731118));
					}
				}
			}
			catch(Exception ex)
			{
				// The exception message becomes the result, and the completion handler shows it as
				// an error unless it contains the warning marker.
				SetResult(e, GetExceptionMessage(ex));
			}
		}
		/// <summary>
		/// Tests for exactly -1, not for any negative number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsNegative(object value)=>GetEntryParentId(value) == -1;
		/// <summary>
		/// The finally blocks call this only after checking that the enumerator implements
		/// IDisposable, because the cast throws otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object target)=>((IDisposable)target).Dispose();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object form,bool disposing)=>((SetCannFrm)form).Dispose(disposing);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)=>((Control)control).SuspendLayout();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitialize(object component)=>((ISupportInitialize)component).BeginInit();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOfControl(object control)=>((Control)control).SuspendLayout();
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object control)=>((Control)control).Controls;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlTo(object controls,object control)=>((Control.ControlCollection)controls).Add((Control)control);
		/// <summary>
		/// Maps a numeric id to a string through ResourceHost.ResourceLookup. Workers and
		/// completion handlers compare results through the same ids, so each pair must use matching
		/// ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string LookupText(int id)
		{
			return ResourceHost.ResourceLookup.GetString(id);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResourcesTo(object resources,object target,object name)=>((ComponentResourceManager)resources).ApplyResources(target,(string)name);
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control,object name)=>((Control)control).Name=(string)name;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseVisualStyleBackColor(object button,bool value)=>((ButtonBase)button).UseVisualStyleBackColor=value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object control,object handler)=>((Control)control).Click+=(EventHandler)handler;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedChangedHandler(object radioButton,object handler)=>((RadioButton)radioButton).CheckedChanged+=(EventHandler)handler;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChecked(object radioButton,bool value)=>((RadioButton)radioButton).Checked=value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabStop(object radioButton,bool value)=>((RadioButton)radioButton).TabStop=value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowEditing(object grid,bool value)=>((C1.Win.C1FlexGrid.C1FlexGridBase)grid).AllowEditing=value;
		/// <summary>
		/// Unlike SetAllowEditing, this casts to C1FlexGrid rather than C1FlexGridBase, so the
		/// argument must be a C1FlexGrid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowMerging(object grid,C1.Win.C1FlexGrid.AllowMergingEnum value)=>((C1.Win.C1FlexGrid.C1FlexGrid)grid).AllowMerging=value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetWhiteColor()
		{
			return System.Drawing.Color.White;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object control,System.Drawing.Color color)=>((Control)control).BackColor=color;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenuStrip(object control,object menu)=>((Control)control).ContextMenuStrip=(ContextMenuStrip)menu;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExtendLastCol(object grid,bool value)=>((C1.Win.C1FlexGrid.C1FlexGridBase)grid).ExtendLastCol=value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetBlackColor()
		{
			return System.Drawing.Color.Black;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetForeColor(object control,System.Drawing.Color color)=>((Control)control).ForeColor=color;
	}
}
