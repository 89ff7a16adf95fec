/*
 * Runs one server request or one local workbook export on a BackgroundWorker, then posts a JSON
 * outcome to a target through PostResult. The first constructor takes a target, an action and
 * positional arguments. The second takes an output path and two row arrays and sets the action to
 * the workbook-export value. ProcessFlags copies the pending action into Action and starts the
 * worker. OnDoWork builds the request or writes the workbook, leaving a stream, string or header
 * value in e.Result and in fields such as totalCount and statusValue. OnWorkCompleted reads those
 * and picks the message to post.
 */
using SolteTro;
using SolteTro.LR;
using System;
using Zoos_Http;
using System.ComponentModel;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.OleDb;
namespace ExportService
{
	/// <summary>
	/// 异步客户端访问类
	/// </summary>
	internal partial class DataExporter
	{
		/// <summary>
		/// One worker per instance; ProcessFlags ignores a start request while it is busy, so a
		/// second call does not queue.
		/// </summary>
		private BackgroundWorker worker;
		private string callbackTarget;
		private string pendingAction;
		/// <summary>
		/// Holds the action of the run in progress. Both handlers cast it to string and compare it,
		/// so it must be a string once a run starts.
		/// </summary>
		public object Action;
		/// <summary>
		/// Set to true in both constructors; gates parsing of the first response section in
		/// OnWorkCompleted.
		/// </summary>
		private bool includeSummary;
		/// <summary>
		/// Written by OnDoWork from a response header and read by OnWorkCompleted. BackgroundWorker
		/// raises RunWorkerCompleted only after DoWork returns, so the write comes before the read.
		/// </summary>
		private string statusValue;
		/// <summary>
		/// Derived from totalCount and pageSize with truncating division; 137 items at 50 per page
		/// give 2.
		/// </summary>
		private int pageCount;
		private int totalCount;
		private int pageSize;
		/// <summary>
		/// Positional arguments. Each action branch reads fixed indexes, so a shorter array throws;
		/// the outer catch in OnDoWork logs it and leaves e.Result null.
		/// </summary>
		private object[] parameters;
		/// <summary>
		/// Each element's ToString is re-parsed as a JArray, so every row must itself be a JSON
		/// array of cell values.
		/// </summary>
		private JArray firstSheetRows;
		/// <summary>
		/// Element 0 is written as this sheet's header row and the rest follow it, so the export
		/// branch needs at least one element.
		/// </summary>
		private JArray secondSheetRows;
		private JObject resultObject;
		private string exportPath;

		public DataExporter(string target, string action, object[] args)
		{
			// WarmUp runs before any LookupString call; the defaults below are then overwritten by
			// the caller's values.
			WarmUp();
			Action = string.Empty;
			includeSummary = true;
			statusValue = LookupString(6962);
			pageCount = 1;
			totalCount = 0;
			pageSize = 50;
			parameters = new object[0];
			firstSheetRows = new JArray();
			secondSheetRows = new JArray();
			resultObject = new JObject();
			Initialize(this);
			callbackTarget = target;
			pendingAction = action;
			parameters = args;
			// The worker supports cancellation but not progress reports; cancellation is only
			// checked at fixed points inside OnDoWork.
			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += new DoWorkEventHandler(OnDoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkCompleted);
		}

		/// <summary>
		/// The action is fixed to the export value, so OnDoWork writes a workbook and sends no HTTP
		/// request.
		/// </summary>
		public DataExporter(string path, JArray firstRows, JArray secondRows)
		{
			WarmUp();
			Action = string.Empty;
			includeSummary = true;
			statusValue = LookupString(6962);
			pageCount = 1;
			totalCount = 0;
			pageSize = 50;
			parameters = new object[0];
			firstSheetRows = new JArray();
			secondSheetRows = new JArray();
			resultObject = new JObject();
			Initialize(this);
			pendingAction = LookupString(63386);
			firstSheetRows = firstRows;
			secondSheetRows = secondRows;
			exportPath = path;
			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += new DoWorkEventHandler(OnDoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkCompleted);
		}

		public void ProcessFlags()
		{
			// Action is assigned only here, just before the start, so both handlers see the value
			// this run started with.
			if (!worker.IsBusy)
			{
				Action = pendingAction;
				worker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Chooses a branch from Action. The first two tests match by prefix and the rest by
		/// equality, and the prefix tests run first, so an action starting with either prefix never
		/// reaches the later tests.
		/// </summary>
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			// Stays empty unless the sheet-upload branch sets it; the second-stage upload further
			// down passes it to BuildMatchedPackage.
			string dbPath = "";
			StreamReader responseReader = null;
			MemoryStream package = null;
			try
			{
				try
				{
					// A fresh handler per run; the key added next goes on every request before any
					// branch-specific keys.
					HttpHandler http = new HttpHandler();
					http.PostMode = 2;
					http.KeepAlive = true;
					http.AddPostKey(LookupString(36762), PublicData.Instance.GetSNInfo());
					BackgroundWorker bw = sender as BackgroundWorker;
					// First of three cancellation checkpoints: before the request, inside the
					// export branch, and after the response. An in-flight request is not
					// interrupted.
					if (bw.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					string action = (string)Action;
					if (action.StartsWith(LookupString(36770)))
					{
						// The eight parameters map to post keys in fixed order; the response is
						// kept as a stream for the header handling below.
						http.AddPostKey(LookupString(14682), parameters[0].ToString());
						http.AddPostKey(LookupString(271814), parameters[1].ToString());
						http.AddPostKey(LookupString(725736), parameters[2].ToString());
						http.AddPostKey(LookupString(545234), parameters[3].ToString());
						http.AddPostKey(LookupString(209040), parameters[4].ToString());
						http.AddPostKey(LookupString(101948), parameters[5].ToString());
						http.AddPostKey(LookupString(16132), parameters[6].ToString());
						http.AddPostKey(LookupString(220194), parameters[7].ToString());
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(776206) + GetSessionKey());
					}
					else if (action.StartsWith(LookupString(179852)))
					{
						MemoryStream raw = new MemoryStream();
						StreamWriter writer = new StreamWriter(raw);
						char separator = ' ';
						// HttpUtility.UrlEncode turns spaces into '+', so the single-space
						// separator stays unambiguous; parameters "a b" and "c" give "a+b c".
						string line = HttpUtility.UrlEncode(parameters[0].ToString());
						line = line + separator + HttpUtility.UrlEncode(parameters[1].ToString());
						line = line + separator + HttpUtility.UrlEncode(parameters[2].ToString());
						line = line + separator + HttpUtility.UrlEncode(parameters[3].ToString());
						line = line + separator + HttpUtility.UrlEncode(parameters[4].ToString());
						line = line + separator + HttpUtility.UrlEncode(parameters[5].ToString());
						writer.WriteLine(line);
						writer.Flush();
						package = new MemoryStream();
						ZipClass.CompressStream(raw, package);
						http.AddPostZipFile(LookupString(36794), package);
						http.AddPostKey(LookupString(14682), PublicData.siteid);
						http.GetUrl(PublicData.Instance.serverurl + LookupString(776250) + GetSessionKey());
					}
					else if (action == LookupString(213244))
					{
						http.AddPostKey(LookupString(14682), parameters[0].ToString());
						http.AddPostKey(LookupString(14698), parameters[1].ToString());
						http.GetUrl(PublicData.Instance.serverurl + LookupString(776294) + GetSessionKey());
					}
					else if (action == LookupString(258230))
					{
						http.AddPostKey(LookupString(14682), parameters[0].ToString());
						http.AddPostKey(LookupString(14698), parameters[1].ToString());
						http.AddPostKey(LookupString(29396), parameters[2].ToString());
						http.AddPostKey(LookupString(170920), parameters[3].ToString());
						http.AddPostKey(LookupString(1238), parameters[4].ToString());
						http.AddPostKey(LookupString(209040), parameters[5].ToString());
						http.AddPostKey(LookupString(16132), parameters[6].ToString());
						http.AddPostKey(LookupString(101948), parameters[7].ToString());
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(776338) + GetSessionKey());
					}
					else if (action == LookupString(651394))
					{
						http.AddPostKey(LookupString(14682), PublicData.siteid);
						http.AddPostKey(LookupString(29158), parameters[0].ToString());
						http.AddPostKey(LookupString(16132), parameters[1].ToString());
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(651466) + GetSessionKey());
					}
					else if (action == LookupString(651414))
					{
						http.AddPostKey(LookupString(14682), PublicData.siteid);
						http.AddPostKey(LookupString(14698), parameters[0].ToString());
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(651506) + GetSessionKey());
					}
					else if (action == LookupString(651440))
					{
						http.AddPostKey(LookupString(14682), PublicData.siteid);
						http.AddPostKey(LookupString(14698), parameters[0].ToString());
						http.AddPostKey(LookupString(29158), parameters[1].ToString());
						http.AddPostKey(LookupString(16132), parameters[2].ToString());
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(651546) + GetSessionKey());
					}
					else if (action == LookupString(63386))
					{
						if (bw.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						try
						{
							// Writes to exportPath. Each cell write has its own try, so one bad
							// cell is logged and the loop goes on to the next.
							NPOIHelper workbook = new NPOIHelper(exportPath);
							workbook.SaveFile = exportPath;
							string[] headers = new string[] { LookupString(8804), LookupString(49492), LookupString(16132) };
							for (int col = 0; col < headers.Length; col++)
							{
								try
								{
									workbook.WriteToCell(GetSheetName(), 0, col, headers[col]);
								}
								catch (Exception ex)
								{
									LogDebug(LookupString(242922) + ex.Message);
								}
							}
							// Data rows start at sheet row 1 (row + 1) so they sit under the three
							// fixed headers; data row 0 lands on sheet row 1.
							for (int row = 0; row < firstSheetRows.Count; row++)
							{
								JArray cells = JArray.Parse(firstSheetRows[row].ToString());
								for (int col = 0; col < cells.Count; col++)
								{
									try
									{
										workbook.WriteToCell(GetSheetName(), row + 1, col, cells[col].ToString());
									}
									catch (Exception ex)
									{
										LogDebug(LookupString(242922) + ex.Message);
									}
								}
							}
							// Throws when secondSheetRows is empty; the catch further down logs
							// it, and e.Result stays null, so completion posts the message built
							// from GetRequestId.
							JArray headerCells = JArray.Parse(secondSheetRows[0].ToString());
							try
							{
								for (int col = 0; col < headerCells.Count; col++)
								{
									workbook.WriteToCell(GetHeaderSheetName(), 0, col, headerCells[col].ToString());
								}
							}
							catch (Exception ex)
							{
								LogDebug(LookupString(242922) + ex.Message);
							}
							// Starts at 1 and writes to the same row index, because this sheet's
							// header is element 0 of the array itself.
							for (int row = 1; row < secondSheetRows.Count; row++)
							{
								JArray cells = JArray.Parse(secondSheetRows[row].ToString());
								for (int col = 0; col < cells.Count; col++)
								{
									try
									{
										workbook.WriteToCell(GetHeaderSheetName(), row, col, cells[col].ToString());
									}
									catch (Exception ex)
									{
										LogDebug(LookupString(242922) + ex.Message);
									}
								}
							}
							try
							{
								// A failed save is only logged; the result below still reports the
								// path.
								workbook.SaveAsFile();
							}
							catch (Exception ex)
							{
								LogDebug(LookupString(242922) + ex.Message);
							}
							// Returning here skips the response-header handling, which applies
							// only to HTTP branches.
							e.Result = new string[] { LookupString(63428), exportPath };
							return;
						}
						catch (Exception ex)
						{
							LogDebug(LookupString(242922) + ex.Message);
						}
					}
					else if (action == LookupString(725708))
					{
						// If BuildSheetPackage returns null, the empty-string result makes
						// OnWorkCompleted post the failure status for this action.
						dbPath = parameters[0].ToString();
						package = BuildSheetPackage(dbPath);
						if (package == null)
						{
							e.Result = "";
							return;
						}
						http.AddPostZipFile(LookupString(776384), package);
						http.AddPostKey(LookupString(14682), PublicData.siteid);
						responseReader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + LookupString(776392) + GetSessionKey());
					}
					if (bw.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					// Transport errors surface as the handler's message string, which the
					// completion branches treat as a non-matching result.
					if (http.Error)
					{
						e.Result = http.ErrorMsg;
						return;
					}
					// This response header selects how the body is read; each header value has its
					// own branch, and unknown values pass through as the result.
					string contentFlag = http.Headers[LookupString(14742)];
					if (contentFlag == LookupString(58774))
					{
						// The count comes from a second header; an empty decompressed body yields
						// the fallback string instead of a stream.
						totalCount = CheckData.Check_Int(http.Headers[LookupString(668266)].ToString());
						MemoryStream body = (MemoryStream)http.jieya_Stream(responseReader, false);
						if (body.Length > 0L)
						{
							e.Result = body;
							return;
						}
						e.Result = LookupString(101930);
					}
					else if (contentFlag == LookupString(776428))
					{
						// Only the sheet-upload action stores the status header; OnWorkCompleted
						// then matches the flag itself.
						if (action == LookupString(725708))
						{
							statusValue = http.Headers[LookupString(668266)].ToString();
						}
						e.Result = contentFlag;
					}
					else if (contentFlag == LookupString(651588) || contentFlag == LookupString(651612) || contentFlag == LookupString(651636))
					{
						MemoryStream body = (MemoryStream)http.jieya_Stream(responseReader, false);
						if (body.Length > 0L)
						{
							e.Result = body;
							return;
						}
						e.Result = LookupString(101930);
					}
					else if (contentFlag == LookupString(776450))
					{
						// Second stage: the decompressed body, read as text, supplies replacement
						// pairs for BuildMatchedPackage, and the package goes to a second upload.
						// Exceptions here are swallowed, leaving e.Result unset.
						try
						{
							MemoryStream body = (MemoryStream)http.jieya_Stream(responseReader, false);
							if (body.Length <= 0L)
							{
								e.Result = LookupString(101930);
							}
							else
							{
								StreamReader bodyReader = new StreamReader(body);
								string bodyText = bodyReader.ReadToEnd();
								package = BuildMatchedPackage(dbPath, bodyText);
								if (package == null)
								{
									e.Result = "";
									return;
								}
								http.AddPostZipFile(LookupString(36794), package);
								http.AddPostKey(LookupString(14682), PublicData.siteid);
								http.AddPostKey(LookupString(36762), PublicData.Instance.GetSNInfo());
								http.GetUrl(PublicData.Instance.serverurl + LookupString(776250) + GetSessionKey() + LookupString(776476));
								// The second upload's own headers give both the stored status and
								// the result.
								statusValue = http.Headers[LookupString(668266)].ToString();
								e.Result = http.Headers[LookupString(14742)];
								return;
							}
						}
						catch
						{
						}
					}
					else
					{
						e.Result = contentFlag;
					}
				}
				catch (Exception ex)
				{
					// Logs the full exception; e.Result stays null, so completion posts the
					// message built from GetRequestId.
					LogDebug(LookupString(776486) + ex.ToString());
				}
			}
			finally
			{
				// Closes the response stream on every path, including the early returns.
				if (responseReader != null)
				{
					responseReader.Close();
				}
			}
		}

		/// <summary>
		/// Cancelled runs post nothing. OnDoWork catches its own exceptions, so a failed run
		/// usually arrives here as a null Result, not as e.Error.
		/// </summary>
		private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				return;
			}
			JObject message;
			JObject response;
			try
			{
				if (e.Error != null)
				{
					message = new JObject();
					message.Add(LookupString(272590), e.Error.Message);
					PostResult(callbackTarget, LookupString(853576), JsonConvert.SerializeObject(message));
					return;
				}
				if (e.Result == null)
				{
					message = new JObject();
					message.Add(LookupString(272590), GetRequestId());
					PostResult(callbackTarget, LookupString(853576), JsonConvert.SerializeObject(message));
					return;
				}
				string action = (string)Action;
				// This match is exact, whereas OnDoWork matched this value by prefix; an action
				// that only starts with it falls to the last else branch here.
				if (action == LookupString(36770))
				{
					response = new JObject();
					JArray summaryRows = new JArray();
					JArray detailRows = new JArray();
					int remainder;
					try
					{
						// The stream is read only when the result's type equals the
						// handle-resolved type; otherwise both arrays stay empty and the success
						// status is still sent.
						if (e.Result.GetType() == Type.GetTypeFromHandle(GetTypeHandle(16777435)))
						{
							MemoryStream body = (MemoryStream)e.Result;
							StreamReader reader = new StreamReader(body);
							char separator = ' ';
							string text = reader.ReadToEnd();
							if (text != null)
							{
								string[] sections = text.Split(new string[] { LookupString(776516) }, StringSplitOptions.None);
								// Any split other than exactly two sections leaves both arrays
								// empty.
								if (sections.Length == 2)
								{
									if (!string.IsNullOrEmpty(sections[0]) && includeSummary)
									{
										string[] lines = sections[0].Split(new string[] { LookupString(40770) }, StringSplitOptions.None);
										// Stops one short of the last piece, so text ending in the
										// line separator does not parse the empty remainder; three
										// pieces give two rows.
										for (int r = 0; r < lines.Length - 1; r++)
										{
											string[] fields = lines[r].Split(separator);
											JObject row = new JObject();
											row.Add(LookupString(14698), HttpUtility.UrlDecode(fields[0]));
											row.Add(LookupString(29158), HttpUtility.UrlDecode(fields[1]));
											row.Add(LookupString(424984), HttpUtility.UrlDecode(fields[2]));
											summaryRows.Add(row);
										}
									}
									if (!string.IsNullOrEmpty(sections[1]))
									{
										string[] lines = sections[1].Split(new string[] { LookupString(40770) }, StringSplitOptions.None);
										for (int v = 0; v < lines.Length; v++)
										{
											string[] fields = lines[v].Split(separator);
											// Lines with fewer than four space-separated fields,
											// such as an empty trailing line, are skipped.
											if (fields.Length < 4)
											{
												continue;
											}
											JObject row = new JObject();
											row.Add(LookupString(14698), HttpUtility.UrlDecode(fields[0]));
											row.Add(LookupString(29396), HttpUtility.UrlDecode(fields[1]));
											row.Add(LookupString(170920), HttpUtility.UrlDecode(fields[2]));
											row.Add(LookupString(1238), HttpUtility.UrlDecode(fields[3]));
											// Fields 4 and 5 are read as tick counts through
											// Check_Long and formatted with the looked-up pattern.
											row.Add(LookupString(209084), new DateTime(CheckData.Check_Long(HttpUtility.UrlDecode(fields[4]))).ToString(LookupString(44612)));
											row.Add(LookupString(209098), new DateTime(CheckData.Check_Long(HttpUtility.UrlDecode(fields[5]))).ToString(LookupString(44612)));
											row.Add(LookupString(209040), HttpUtility.UrlDecode(fields[6]));
											row.Add(LookupString(16132), HttpUtility.UrlDecode(fields[7]));
											row.Add(LookupString(101948), HttpUtility.UrlDecode(fields[8]));
											detailRows.Add(row);
										}
									}
								}
							}
						}
						response.Add(LookupString(272072), LookupString(65070));
					}
					catch (Exception ex)
					{
						// On a parse failure the failure status is sent with the rows collected
						// before the exception.
						response.Add(LookupString(272072), LookupString(65022));
						LogDebug(LookupString(853638) + ex.ToString());
					}
					// Math.DivRem truncates: totalCount 137 with pageSize 50 gives 2 with
					// remainder 37.
					pageCount = Math.DivRem(totalCount, pageSize, out remainder);
					response.Add(LookupString(151822), totalCount);
					response.Add(LookupString(853738), summaryRows);
					response.Add(LookupString(853752), detailRows);
					PostResult(callbackTarget, LookupString(853766), JsonConvert.SerializeObject(response));
				}
				else if (action == LookupString(63386))
				{
					// Reached only when Result is non-null, so an export that threw earlier has
					// already posted the request-id message above.
					response = new JObject();
					response.Add(LookupString(272072), LookupString(65070));
					PostResult(callbackTarget, LookupString(853822), JsonConvert.SerializeObject(response));
				}
				else if (action == LookupString(725708))
				{
					response = new JObject();
					// Success requires the exact flag string. Error messages, the empty string
					// from a failed package build and other flags all take the failure branch.
					if (e.Result.ToString() == LookupString(776428))
					{
						if (statusValue == "" || Convert.ToInt32(statusValue) != 0)
						{
							response.Add(LookupString(272072), LookupString(65070));
						}
						else
						{
							response.Add(LookupString(272072), LookupString(65070));
						}
					}
					else
					{
						response.Add(LookupString(272072), LookupString(65022));
					}
					PostResult(callbackTarget, LookupString(853890), JsonConvert.SerializeObject(response));
				}
				else if (action == LookupString(651394) || action == LookupString(651440) || action == LookupString(651414))
				{
					// For the three query actions, a stream result means success; each action puts
					// its own tag value in the response.
					if (e.Result.GetType() == Type.GetTypeFromHandle(GetTypeHandle(16777435)))
					{
						response = new JObject();
						if (action == LookupString(651394))
						{
							response.Add(LookupString(413882), LookupString(36740));
						}
						else if (action == LookupString(651440))
						{
							response.Add(LookupString(413882), LookupString(258230));
						}
						else if (action == LookupString(651414))
						{
							response.Add(LookupString(413882), LookupString(213244));
						}
						response.Add(LookupString(272072), LookupString(65070));
						PostResult(callbackTarget, LookupString(853958), JsonConvert.SerializeObject(response));
					}
					else
					{
						response = new JObject();
						response.Add(LookupString(272072), LookupString(65022));
						PostResult(callbackTarget, LookupString(853958), JsonConvert.SerializeObject(response));
					}
				}
				else
				{
					// The remaining actions map three known results to separate message kinds; any
					// other result posts the request-id message with success status.
					string result = e.Result.ToString();
					if (result == LookupString(776590))
					{
						response = new JObject();
						response.Add(LookupString(272072), LookupString(65070));
						PostResult(callbackTarget, LookupString(854022), JsonConvert.SerializeObject(response));
					}
					else if (result == LookupString(776428))
					{
						response = new JObject();
						response.Add(LookupString(272072), LookupString(65070));
						PostResult(callbackTarget, LookupString(854090), JsonConvert.SerializeObject(response));
					}
					else if (result == LookupString(776612))
					{
						response = new JObject();
						response.Add(LookupString(272072), LookupString(65070));
						PostResult(callbackTarget, LookupString(854152), JsonConvert.SerializeObject(response));
					}
					else
					{
						response = new JObject();
						response.Add(LookupString(272072), LookupString(65070));
						response.Add(LookupString(272590), GetRequestId());
						PostResult(callbackTarget, LookupString(853576), JsonConvert.SerializeObject(response));
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(LookupString(853638) + ex.ToString());
			}
		}

		/// <summary>
		/// Opens the connection once as a probe and returns null if that fails. It then streams
		/// header-sheet rows and looks up each one in the main sheet, loaded into a DataTable on
		/// the same connection. Each output line holds the first four reader columns, the matched
		/// name and a code, each URL-encoded and followed by a space, so lines end in a trailing
		/// space. The caller treats null as failure.
		/// </summary>
		private MemoryStream BuildMatchedPackage(string dbPath, string matchText)
		{
			MemoryStream source = new MemoryStream();
			StreamWriter writer = new StreamWriter(source);
			char separator = ' ';
			string connectionString = LookupString(776744) + dbPath + LookupString(776838);
			OleDbConnection connection = new OleDbConnection(connectionString);
			try
			{
				connection.Open();
				connection.Close();
			}
			catch
			{
				return null;
			}
			try
			{
				try
				{
					connection.Open();
					OleDbCommand command = new OleDbCommand(LookupString(776902) + GetHeaderSheetName() + LookupString(776936), connection);
					OleDbDataReader reader = command.ExecuteReader();
					try
					{
						string name = null;
						OleDbDataAdapter adapter = new OleDbDataAdapter(LookupString(776902) + GetSheetName() + LookupString(776936), connection);
						DataTable table = new DataTable();
						adapter.Fill(table);
						if (table == null || table.Rows.Count == 0)
						{
							// An empty main sheet throws; the catch below turns it into a null
							// return.
							throw new Exception(GetNoDataMessage());
						}
						DataView view = table.DefaultView;
						string[] pairs = matchText.Split(new string[] { LookupString(40770) }, StringSplitOptions.None);
						ArrayList pairList = new ArrayList(pairs);
						while (reader.Read())
						{
							// If the table lacks this column, reading stops, and lines already
							// written are still compressed and returned.
							if (!table.Columns.Contains(LookupString(14698)))
							{
								break;
							}
							// Reader column 4 selects table rows; rows with no match write no
							// line.
							view.RowFilter = LookupString(776944) + reader[4].ToString() + LookupString(64904);
							if (view != null && view.Count != 0)
							{
								name = view[0][LookupString(16132)].ToString();
								string code = view[0][LookupString(14698)].ToString();
								// matchText lines are space-separated pairs. A code equal to a
								// first half is replaced by the second half, so "A1 B2" turns A1
								// into B2. The loop does not stop, so later pairs are checked
								// against the new value.
								foreach (string item in pairList)
								{
									string[] pair = item.Split(new char[] { ' ' });
									if (pair[0].Equals(code))
									{
										code = pair[1];
									}
								}
								string line = "";
								for (int col = 0; col < 4; col++)
								{
									string value = reader[col].ToString();
									line = line + HttpUtility.UrlEncode(value) + separator;
								}
								line = line + HttpUtility.UrlEncode(name) + separator;
								line = line + HttpUtility.UrlEncode(code) + separator;
								writer.WriteLine(line);
							}
						}
					}
					finally
					{
						if (reader != null)
						{
							reader.Dispose();
						}
					}
					connection.Close();
				}
				catch
				{
					if (connection.State == ConnectionState.Open)
					{
						connection.Close();
					}
					return null;
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
			// Flushing pushes buffered text into source before it is compressed.
			writer.Flush();
			MemoryStream packed = new MemoryStream();
			ZipClass.CompressStream(source, packed);
			return packed;
		}

		/// <summary>
		/// Uses the same probe-then-read pattern as BuildMatchedPackage, but copies every column of
		/// every main-sheet row without matching.
		/// </summary>
		private MemoryStream BuildSheetPackage(string dbPath)
		{
			MemoryStream source = new MemoryStream();
			StreamWriter writer = new StreamWriter(source);
			char separator = ' ';
			string connectionString = LookupString(776744) + dbPath + LookupString(776838);
			OleDbConnection connection = new OleDbConnection(connectionString);
			try
			{
				connection.Open();
				connection.Close();
			}
			catch
			{
				return null;
			}
			try
			{
				try
				{
					connection.Open();
					OleDbCommand command = new OleDbCommand(LookupString(776902) + GetSheetName() + LookupString(776936), connection);
					OleDbDataReader reader = command.ExecuteReader();
					try
					{
						while (reader.Read())
						{
							string line = "";
							for (int col = 0; col < reader.FieldCount; col++)
							{
								line = line + HttpUtility.UrlEncode(reader[col].ToString()) + separator;
							}
							writer.WriteLine(line);
						}
					}
					finally
					{
						if (reader != null)
						{
							reader.Dispose();
						}
					}
					connection.Close();
				}
				catch
				{
					if (connection.State == ConnectionState.Open)
					{
						connection.Close();
					}
					return null;
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
			writer.Flush();
			MemoryStream packed = new MemoryStream();
			ZipClass.CompressStream(source, packed);
			return packed;
		}

		internal static void WarmUp()
		{
			// Both constructors call this before any string lookup.
			RuntimeSupport.Bootstrap.Preload();
		}

		/// <summary>
		/// Key names, URL paths, action values and status flags in this class come from this lookup
		/// by integer id.
		/// </summary>
		internal static string LookupString(int id)
		{
			return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
		}

		internal static string GetSessionKey()
		{
			// The value is appended to every request URL after the path.
			return (string)Access.BrowserStartupHelper.ReadConfigValue();
		}

		internal static string GetSheetName()
		{
			return (string)AccountServices.AccountLookup.CaeykaTlFC1();
		}

		internal static string GetHeaderSheetName()
		{
			return (string)AccountServices.AccountLookup.Py1ykrgE25D();
		}

		internal static string GetNoDataMessage()
		{
			return (string)AccountServices.AccountLookup.lCWykGeWcxM();
		}

		internal static string GetRequestId()
		{
			return (string)ApiFacade.SessionProvider.rPbQLYR4HB7();
		}

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// Used with Type.GetTypeFromHandle to get the type that results are compared against.
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}

		internal static void LogDebug(string message)
		{
			DebugLogger.debug(message);
		}

		internal static void PostResult(object target, object kind, object payload)
		{
			// Every outcome is posted through here as a target, a message kind and a serialized
			// JSON payload.
			SettingsSync.ClientSession.SendCopyDataMessage(target, kind, payload);
		}
	}
}
