/*
 * Runs one background operation against the keyword service, picked by the mode string in
 * KVIM0LyVZR, with e.Argument shaped to match that mode. Every network mode builds a wwHttp
 * request, adds headers, the sn value and mode-specific form fields, then posts to HR.ashx. The
 * response's Message field is then mapped to e.Result: a MemoryStream of the body, the text
 * "empty", the message itself, or the request error text. The export mode instead writes two
 * sheets through NPOIHelper and returns early. Group ids from the response are kept in O2cMK6af6F
 * and NB5Md4x0tB, and the finally block closes any reader a post returned.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Robot
{
	public partial class Frm_KeyWords : Form
	{
		/// <summary>
		/// Runs on the BackgroundWorker thread, so results go back only through e.Result and
		/// e.Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Holds a file path only in Topword mode; the okgrid branch later passes it to
			// GetGridStream, so in other modes that call receives an empty string.
			string str;
			StreamReader streamReader;

			str = "";
			// Starting as null lets the finally block close the reader only when a post returned
			// one.
			streamReader = null;
			try
			{
				wwHttp _wwHttp = new wwHttp();
				// Headers and request setup come before any value is added, so the sn field and
				// the mode fields land on the prepared request.
				HttpHeadScript(_wwHttp, 2);
				addRequestScript(_wwHttp, true);
				setRequestValueScript(_wwHttp, "sn", PublicData.Instance.sn);
				BackgroundWorker worker = sender as BackgroundWorker;
				// Checking here cancels before any network traffic or file work starts.
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (this.KVIM0LyVZR == "readAllWords")
				{
					// Expects at least eight elements, read in order as siteid, PageNumber, kind,
					// kindall, Platform, OrderType, WW and name; a shorter array throws into the
					// outer catch and leaves e.Result unset.
					object[] argument = (object[])e.Argument;
					setRequestValueScript(_wwHttp, "siteid", argument[0].ToString());
					setRequestValueScript(_wwHttp, "PageNumber", argument[1].ToString());
					setRequestValueScript(_wwHttp, "kind", argument[2].ToString());
					setRequestValueScript(_wwHttp, "kindall", argument[3].ToString());
					setRequestValueScript(_wwHttp, "Platform", argument[4].ToString());
					setRequestValueScript(_wwHttp, "OrderType", argument[5].ToString());
					setRequestValueScript(_wwHttp, "WW", argument[6].ToString());
					setRequestValueScript(_wwHttp, "name", argument[7].ToString());
					streamReader = PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=getCbglKeyWord" + getUrlParamScript());
				}
				else if (this.KVIM0LyVZR == "readKeyWordsFilter")
				{
					// The argument must be the spreadsheet already loaded into a MemoryStream,
					// which is sent as the FileData upload.
					MemoryStream Xmlms = (MemoryStream)e.Argument;
					AddUploadFileScript(_wwHttp, "FileData", Xmlms);
					setRequestValueScript(_wwHttp, "siteid", PublicData.siteid);
					PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=upload&t=hr&filetype=excel" + getUrlParamScript());
				}
				else if (this.KVIM0LyVZR == "addCbglKeyWordCell")
				{
					// Uses only the first two elements, the site id and the keyword name.
					object[] argument = (object[])e.Argument;
					setRequestValueScript(_wwHttp, "siteid", argument[0].ToString());
					setRequestValueScript(_wwHttp, "name", argument[1].ToString());
					PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=addCbglKeyWordCell" + getUrlParamScript());
				}
				else if (this.KVIM0LyVZR == "updateCbglKeyWordCell")
				{
					// Expects eight elements, with oldtxt at index 2 naming the entry being
					// replaced.
					object[] argument = (object[])e.Argument;
					setRequestValueScript(_wwHttp, "siteid", argument[0].ToString());
					setRequestValueScript(_wwHttp, "name", argument[1].ToString());
					setRequestValueScript(_wwHttp, "oldtxt", argument[2].ToString());
					setRequestValueScript(_wwHttp, "BindWeb", argument[3].ToString());
					setRequestValueScript(_wwHttp, "BindType", argument[4].ToString());
					setRequestValueScript(_wwHttp, "Platform", argument[5].ToString());
					setRequestValueScript(_wwHttp, "WW", argument[6].ToString());
					setRequestValueScript(_wwHttp, "OrderType", argument[7].ToString());
					streamReader = PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=updateCbglKeyWordCell" + getUrlParamScript());
				}
				else if (this.KVIM0LyVZR == "exportKeyWords")
				{
					// Index 8 is the output file path and index 4 is echoed back in the result;
					// both must be present.
					object[] argument = (object[])e.Argument;
					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					try
					{
						NPOIHelper npoiHelper = new NPOIHelper();
						npoiHelper.CreateFile(argument[8].ToString());
						// The kind sheet is written only when the dataset has a first table with
						// rows; sheet row 0 holds the column names, so data row j goes to sheet
						// row j+1.
						if (this.dsKeyWordKind != null && this.dsKeyWordKind.Tables.Count != 0 && this.dsKeyWordKind.Tables[0].Rows.Count != 0)
						{
							for (int i = 0; i < this.dsKeyWordKind.Tables[0].Columns.Count; i++)
							{
								// Each cell has its own try, so a failing cell is logged and the
								// rest of the sheet is still written.
								try
								{
									npoiHelper.setHeadCellValue(KindSheet(), 0, i, this.dsKeyWordKind.Tables[0].Columns[i].ColumnName.ToString());
								}
								catch (Exception ex)
								{
									Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
								}
							}
							for (int j = 0; j < this.dsKeyWordKind.Tables[0].Rows.Count; j++)
							{
								for (int k = 0; k < this.dsKeyWordKind.Tables[0].Columns.Count; k++)
								{
									try
									{
										npoiHelper.setHeadCellValue(KindSheet(), j + 1, k, this.dsKeyWordKind.Tables[0].Rows[j][k].ToString());
									}
									catch (Exception ex)
									{
										Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
									}
								}
							}
						}
						if (this.TSXMQ0Jo5e != null)
						{
							for (int l = 0; l < this.TSXMQ0Jo5e.ColumnCount; l++)
							{
								// Hidden columns are skipped but keep their index, so if column 1
								// is hidden, sheet column 1 stays blank and column 2 is still
								// written at 2.
								if (this.TSXMQ0Jo5e.Columns[l].Visible)
								{
									try
									{
										npoiHelper.setHeadCellValue(GridSheet(), 0, l, this.TSXMQ0Jo5e.Columns[l].HeaderText);
									}
									catch (Exception ex)
									{
										Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
									}
								}
							}
							for (int m = 0; m < this.TSXMQ0Jo5e.Rows.Count; m++)
							{
								for (int n = 0; n < this.TSXMQ0Jo5e.ColumnCount; n++)
								{
									if (this.TSXMQ0Jo5e.Columns[n].Visible)
									{
										try
										{
											// A cell whose Value is null throws here; the catch
											// logs it and that sheet cell stays empty.
											npoiHelper.setHeadCellValue(GridSheet(), m + 1, n, this.TSXMQ0Jo5e.Rows[m].Cells[n].Value.ToString());
										}
										catch (Exception ex)
										{
											Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
										}
									}
								}
							}
						}
						try
						{
							npoiHelper.Output();
						}
						catch (Exception ex)
						{
							Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
						}
						// Returns before the shared response handling, because no request was
						// posted in this mode.
						e.Result = new string[] { "取消工作", argument[4].ToString() };
						return;
					}
					catch (Exception ex)
					{
						Printer.txtError("导出Excel报表出错!原因为:" + ex.Message);
					}
				}
				else if (this.KVIM0LyVZR == "Topword")
				{
					str = e.Argument.ToString();
					// A null stream sets the result to an empty string and returns before anything
					// is uploaded.
					MemoryStream filestream = FileToStream(str);
					if (filestream == null)
					{
						e.Result = "";
						return;
					}
					AddUploadFileScript(_wwHttp, "FileData", filestream);
					setRequestValueScript(_wwHttp, "siteid", PublicData.siteid);
					streamReader = PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=upload&t=hr&filetype=excel" + getUrlParamScript());
				}
				// A second check, after the post, so a cancel requested during the upload is still
				// reported.
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// A failed request ends the work with the error text as the result, before any
				// response field is read.
				if (WebRequestErrorScript(_wwHttp))
				{
					e.Result = getWebRequestErrorScript(_wwHttp);
					return;
				}
				// A missing Message skips the switch, so the result ends up null.
				string retVal = (string)DataReaderScript(_wwHttp, "Message");
				string message = retVal;
				if (message != null)
				{
					switch (message)
					{
					case "没有内容":
					{
						// int.Parse throws on a non-numeric groupid, which goes to the outer
						// catch.
						this.O2cMK6af6F = int.Parse(DataReaderScript(_wwHttp, "groupid").ToString());
						MemoryStream result = (MemoryStream)ReadStreamScript(_wwHttp, streamReader, false);
						if (result.Length > 0L)
						{
							e.Result = result;
							return;
						}
						e.Result = "empty";
						return;
					}
					case "done":
						// The group id is kept only for Topword uploads; other modes return the
						// message alone.
						if (this.KVIM0LyVZR == "Topword")
						{
							this.NB5Md4x0tB = DataReaderScript(_wwHttp, "groupid").ToString();
						}
						e.Result = retVal;
						return;
					case "success":
					// These messages are handled alike: a non-empty body is returned as a stream,
					// otherwise "empty".
					case "ok":
					case "finished":
					{
						MemoryStream result = (MemoryStream)ReadStreamScript(_wwHttp, streamReader, false);
						if (result.Length > 0L)
						{
							e.Result = result;
							return;
						}
						e.Result = "empty";
						return;
					}
					// A two-step upload: the body's first line and the original file path build a
					// grid file, which is posted again with result=okgrid. That second response
					// supplies the stored group id and the final message.
					case "okgrid":
						try
						{
							MemoryStream GridResult = (MemoryStream)ReadStreamScript(_wwHttp, streamReader, false);
							if (GridResult.Length <= 0L)
							{
								e.Result = "empty";
								return;
							}
							StreamReader sre = new StreamReader(GridResult);
							string jsData = sre.ReadLine();
							MemoryStream gridStream = GetGridStream(str, jsData);
							if (gridStream == null)
							{
								e.Result = "";
								return;
							}
							AddUploadFileScript(_wwHttp, "FileData", gridStream);
							setRequestValueScript(_wwHttp, "siteid", PublicData.siteid);
							setRequestValueScript(_wwHttp, "sn", PublicData.Instance.sn);
							PostHttpScript(_wwHttp, PublicData.Instance.serverurl + "Handler/HR.ashx?action=upload&t=hr&filetype=excel" + getUrlParamScript() + "&result=okgrid");
							this.NB5Md4x0tB = DataReaderScript(_wwHttp, "groupid").ToString();
							e.Result = DataReaderScript(_wwHttp, "Message");
						}
						catch
						{
						}
						return;
					}
				}
				// A message that matches no case is passed back unchanged.
				e.Result = retVal;
			}
			catch (Exception ex)
			{
				// Logs the full exception text; e.Result is not set, so the completion handler
				// sees whatever was assigned before the failure.
				Printer.txtError("后台处理出错:" + ex.ToString());
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
			}
		}
	}
}
