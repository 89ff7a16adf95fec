/*
 * Background-worker body for the reservation form: the field act picks one operation and
 * e.Argument carries its inputs. The operations are a local reservation search, a range query, a
 * compressed text upload over HTTP, a SQLite-to-spreadsheet export, and a set of form posts to the
 * reservation server whose replies are then read. Each branch reports through e.Result, usually as
 * an array whose first element is a status string, or sets e.Cancel when the worker is cancelled.
 * The StreamReader sr spans the server branch and is closed in the outer finally block if a branch
 * leaves it open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Briretro_Http;
using SolteTro.LR.IDCard;
using SolteTro.Tools;

namespace SolteTro.LR.Reserve
{
	/// <summary>
	/// 预约登记UI
	/// </summary>
	public partial class ReserveFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs on the worker thread; the layout of the argument array depends on act, so callers
		/// must pass the elements each branch casts.
		/// </summary>
		private void RunReserveExport(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			StreamReader sr = null;
			try
			{
				// Declared outside the retry loop because GetTicks fills them for one server
				// action and the same values are later passed to SaveReserveData.
				long startTicks = 0L;
				long endTicks = 0L;
				object[] args = (object[])e.Argument;
				if (act == (string)GetResourceString(460896))
				{
					//查询数据 
					int count = 0;
					// count is filled through ref, and the result is the status, the dataset and
					// that count.
					DSReserve ds = ReserveData.SearchData((int)args[0], (int)args[1], ref count, (DateTime)args[2], (DateTime)args[3], args[4].ToString(), args[5].ToString());
					e.Result = new object[] { GetResourceString(9148), ds, count };
					return;
				}
				if (act == (string)GetResourceString(814800))
				{
					string code = args[0].ToString();
					DateTime p1 = (DateTime)args[1];
					DateTime p2 = (DateTime)args[2];
					string[] head = null;

					// Passes the pendingValues field with the date range; the string array result
					// is returned alongside the code that produced it.
					head = (string[])RunRangeQuery(code, null, null, p1, p2, pendingValues);
					e.Result = new object[] { GetResourceString(9148), code, head };
					return;
				}
				if (AreStringsEqual(act, GetResourceString(100652)))
				{
					// Here e.Argument itself is the string array: head[0] and head[1] are
					// uploaded, and head[2] to head[4] are only echoed back in the result.
					string[] head = (string[])e.Argument;
					HttpHandler postHttp = new HttpHandler();
					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					SetHttpPostMode(postHttp, 2);
					SetHttpKeepAlive(postHttp, true);
					// Writes five lines in a fixed order: encrypted site id, head[0], serial info,
					// head[1], encrypted login name. The Flush is needed so the writer's buffered
					// text reaches buffer before it is compressed.
					using (MemoryStream buffer = new MemoryStream())
					{
						using (StreamWriter sw1 = new StreamWriter(buffer))
						{
							WriteTextLine(sw1, EncryptText(PublicData.siteid, CoreHelpers.CommonHelper.AgentName));
							WriteTextLine(sw1, head[0]);//head
							WriteTextLine(sw1, GetSnInfo(GetPublicDataInstance()));
							WriteTextLine(sw1, head[1]);//body
							WriteTextLine(sw1, EncryptText(GetLoginName(GetAppSettings()), CoreHelpers.CommonHelper.AgentName));
							sw1.Flush();
							MemoryStream zipped = new MemoryStream();
							CompressStreamData(buffer, zipped);
							AddPostZipFile4(postHttp, GetResourceString(63562), zipped);
						}
					}

					// The target is the server URL, a resource path and the shared session token
					// joined together.
					string sResult = (string)GetHttpUrl(postHttp, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetResourceString(102122), GetSharedSessionToken()));
					if (HasHttpError(postHttp)) //处理错误信息
					{
						e.Result = new string[] { (string)GetResourceString(14732), (string)GetHttpErrorMessage(postHttp) };
						return;
					}
					e.Result = new string[] { (string)GetResourceString(9148), sResult, head[0], head[2], head[3], head[4] };
					return;
				}
				if (act == (string)GetResourceString(213578))
				{
					DateTime startDate = GetCheckedDateTime(args[0]);
					DateTime endDate = GetCheckedDateTime(args[1]);
					string sKey = args[2].ToString();
					string mode = args[3].ToString();
					// mode is given both to the helper and to SetNpoiSaveFile, so both use the
					// same output kind.
					NPOIHelper xh = new NPOIHelper(mode);
					SetNpoiSaveFile(xh, mode);

					int sheetIndex = 0;
					bool bHaveData = false;
					string dbstr = (string)GetReserveFile(true);
					try
					{
						// The reserve lock is held for the whole read and released in the finally
						// block, even when opening or querying fails.
						EnterReserveLock();
						using (SQLiteConnection cn = new SQLiteConnection((string)GetSharedSessionItem(dbstr)))
						{
							cn.Open();
							using (SQLiteTransaction trans = cn.BeginTransaction())
							{
								using (SQLiteCommand s = new SQLiteCommand(cn))
								{
									SQLiteParameter startParam = new SQLiteParameter((string)GetResourceString(565122), DbType.DateTime);
									s.Parameters.Add(startParam);
									SQLiteParameter endParam = new SQLiteParameter((string)GetResourceString(43394), DbType.DateTime);
									s.Parameters.Add(endParam);
									startParam.Value = startDate;
									endParam.Value = endDate;

									string sql = (string)GetResourceString(565146);
									// A non-empty sKey is appended to the base SQL after a
									// resource fragment; an empty one leaves the date-range query
									// unchanged.
									if (!IsEmptyText(sKey))
										sql = (string)ConcatThreeStrings(sql, GetResourceString(193876), sKey);

									s.CommandText = sql;
									using (SQLiteDataReader r = s.ExecuteReader())
									{
										int idx = 0;
										string sheetName = null;
										// HasRows is captured before reading so the later step can
										// skip saving the file when nothing matched.
										bHaveData = r.HasRows;
										while (r.Read())
										{
											// idx counts data rows on the current sheet, so a new
											// sheet starts at the first row and again at 59999.
											// Each new sheet gets three header rows, so data
											// starts at row 3. For example, rows 1 to 59999 land
											// on sheet 1 at rows 3 to 60001, and row 60000 starts
											// sheet 2 at row 3.
											if (idx == 59999 || idx == 0)
											{
												idx = 0;
												sheetIndex++;
												sheetName = GetResourceString(63414) + sheetIndex.ToString();
												WriteNpoiCell(xh, sheetName, 0, 0, ConcatThreeStrings(GetSharedValue18(), GetResourceString(62676), GetSharedValue19()));
												// The second header row is a shared template whose
												// two placeholders are replaced with the start and
												// end dates.
												WriteNpoiCell(xh, sheetName, 1, 0, ConcatTwoStrings(GetSharedValue20(), ReplaceText(ReplaceText(GetSharedValue21(), GetResourceString(101372), startDate.ToString()), GetResourceString(101384), endDate.ToString())));
												for (int col = 0; col < reserveGrid.Columns.Count; col++)
													WriteNpoiCell(xh, sheetName, 2, col, reserveGrid.Columns[col].HeaderText);
												SetNpoiColumnWidth(xh, sheetName, 15);
											}
											for (int col = 0; col < reserveGrid.Columns.Count; col++)
											{
												string property = reserveGrid.Columns[col].DataPropertyName;
												string value = r[property].ToString();
												// For one column only, integers 0 to 3 are swapped
												// for shared display texts; any other value keeps
												// its raw text.
												if (property != null && AreStringsEqual(property, GetResourceString(29310)))
												{
													switch (ValidateInteger(value))
													{
														case 0:
															value = (string)GetSharedValue22();
															break;
														case 1:
															value = (string)GetSharedValue23();
															break;
														case 2:
															value = (string)GetSharedValue24();
															break;
														case 3:
															value = (string)GetSharedValue25();
															break;
													}
												}
												WriteNpoiCell(xh, sheetName, idx + 3, col, value);
											}
											idx++;
										}
									}
								}
								trans.Commit();
							}
						}
					}
					catch (System.Exception ex)
					{
						// This failure yields a single string rather than an array, unlike the
						// other branches.
						LogException(ex);
						e.Result = GetResourceString(14732);
						return;
					}
					finally
					{
						ExitReserveLock();
					}

					try
					{
						// With no rows the result carries a second element and no file is written.
						if (!bHaveData)
						{
							e.Result = new object[] { GetResourceString(9148), GetResourceString(460916) };
						}
						else
						{
							SaveNpoiAsFile(xh);
							e.Result = new object[] { GetResourceString(9148) };
						}
					}
					catch (System.Exception ex)
					{
						e.Result = GetResourceString(14732);
						LogException(ex);
					}
					return;
				}

				// Every other action is posted to the reservation server through the session's
				// HttpHandler; without one the call fails at once.
				HttpHandler http = null;
				http = (HttpHandler)GetSessionHttp();
				if (http == null)
				{
					e.Result = new object[] { GetResourceString(14732), GetResourceString(814822) };
					return;
				}
				// esn counts failed attempts: failures one and two retry, and the third returns
				// the error, so at most three requests are sent. From the second attempt on, an
				// extra key with an empty value is posted first.
				int esn = 0;
				while (true)
				{
					if (esn > 0)
						AddPostKey4(http, GetResourceString(14614), "");
					AddPostKey4(http, GetResourceString(14672), act);
					AddPostKey4(http, GetResourceString(14682), GetWebsiteId(GetAppSettings()));
					AddPostKey4(http, GetResourceString(36762), UrlEncodeText(GetSnInfo(GetPublicDataInstance())));
					AddPostKey4(http, GetResourceString(15234), UrlEncodeText(GetLoginName(GetAppSettings())));
					// Each action adds its own keys after the common ones (action, website id,
					// serial info, login name).
					if (act == (string)GetResourceString(36770))
					{
						ReserveData.GetTicks(ref startTicks, ref endTicks);
						AddPostKey4(http, GetResourceString(560712), startTicks.ToString());
						AddPostKey4(http, GetResourceString(560728), endTicks.ToString());
					}
					else if (act == (string)GetResourceString(814844))
					{
						AddPostKey4(http, GetResourceString(14706), args[0].ToString());
						AddPostKey4(http, GetResourceString(15234), UrlEncodeText(args[1].ToString()));
						AddPostKey4(http, GetResourceString(814870), UrlEncodeText(args[2].ToString()));
					}
					else if (act == (string)GetResourceString(814884))
					{
						AddPostKey4(http, GetResourceString(814910), args[0].ToString());
						AddPostKey4(http, GetResourceString(15234), UrlEncodeText(args[1].ToString()));
						AddPostKey4(http, GetResourceString(814870), UrlEncodeText(args[2].ToString()));
					}
					else if (act == (string)GetResourceString(814930))
					{
						AddPostKey4(http, GetResourceString(814910), args[0].ToString());
					}
					else if (act == (string)GetResourceString(814954))
					{
						AddPostKey4(http, GetResourceString(566748), args[0].ToString());
					}
					else if (act == (string)GetResourceString(780460))
					{
						// Every Hashtable entry is posted with its key as given and its value
						// URL-encoded.
						Hashtable values = (Hashtable)args[0];
						foreach (DictionaryEntry item in values)
						{
							AddPostKey4(http, item.Key.ToString(), UrlEncodeText(item.Value.ToString()));
						}
					}

					if (worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					// Cancel is separate from worker cancellation: it finishes normally with a
					// result array instead of setting e.Cancel.
					if (Cancel)
					{
						e.Result = new object[] { GetResourceString(14716) };
						return;
					}
					// A website id with a certain prefix overwrites yuyue_server on the shared
					// PublicData before the URL is built, which also affects later calls.
					if (TextStartsWith(GetWebsiteId(GetAppSettings()), GetResourceString(569466)))
						((PublicData)GetPublicDataInstance()).yuyue_server = (string)GetResourceString(567986);
					string url = ((PublicData)GetPublicDataInstance()).yuyue_server + GetResourceString(780486);
					sr = (StreamReader)GetHttpUrlStream(http, url);
					if (HasHttpError(http))
					{
						esn++;
						if (esn < 3)
						{
							continue;
						}
						e.Result = new object[] { GetResourceString(14732), GetHttpErrorMessage(http) };
						return;
					}
					break;
				}

				// Success or failure is decided by a response header, not by the body; a missing
				// header is treated as an error.
				string status = (string)GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(14742));
				if (IsEmptyText(status))
				{
					e.Result = new object[] { GetResourceString(14732), GetResourceString(14748) };
					return;
				}
				if (StringEndsWith(status, GetResourceString(9148)))
				{
					MemoryStream data = null;
					long length = GetWebResponseLength(GetHttpWebResponse(http));
					// The body is read only when the response reports a positive length, into a
					// buffer sized to that length. Cancellation is checked after every 1024-byte
					// block; when there is no body, data stays null.
					if (sr != null && length > 0L)
					{
						byte[] content = new byte[length];
						long blockSize = 1024L;
						byte[] block = new byte[blockSize];
						long read = 1L;
						long offset = 0L;
						while (read > 0L)
						{
							read = sr.BaseStream.Read(block, 0, (int)blockSize);
							if (read > 0L)
							{
								Array.Copy(block, 0L, content, offset, read);
								offset += read;
								if (Cancel)
								{
									sr.Close();
									sr = null;
									e.Result = new object[] { GetResourceString(14716) };
									return;
								}
								if (worker.CancellationPending)
								{
									sr.Close();
									sr = null;
									e.Cancel = true;
									return;
								}
							}
						}
						sr.Close();
						sr = null;
						if (Cancel)
						{
							e.Result = new object[] { GetResourceString(14716) };
							return;
						}
						data = new MemoryStream();
						// The body is unzipped into data, which is then rewound so later readers
						// start at the beginning.
						ExpandZipBytes(content, data);
						data.Position = 0L;
						content = null;
					}

					if (act == (string)GetResourceString(36770))
					{
						int total = 0;
						// data may be null here; afterwards the local search is rerun with an
						// extra true flag, and the result also carries a header message.
						SaveReserveData(data, startTicks, endTicks);
						if (data != null)
							data.Close();
						string message = (string)GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(814980));
						DSReserve ds = ReserveData.SearchData((int)args[0], (int)args[1], ref total, (DateTime)args[2], (DateTime)args[3], args[4].ToString(), args[5].ToString(), true);
						e.Result = new object[] { GetResourceString(9148), ds, total, message };
						return;
					}
					if (act == (string)GetResourceString(179852))
					{
						e.Result = new object[] { GetResourceString(9148), "" };
						return;
					}
					if (act == (string)GetResourceString(814844))
					{
						string sRe = GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(156212)).ToString();
						// The header is split on spaces and both cmd[0] and cmd[1] are used, so a
						// value with no space throws and is caught below.
						string[] cmd = sRe.Split(' ');
						e.Result = new object[] { GetResourceString(9148), cmd[0], args[0], args[1], args[2], cmd[1] };
						return;
					}
					if (act == (string)GetResourceString(814884))
					{
						string sRe = GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(156212)).ToString();
						e.Result = new object[] { GetResourceString(9148), args[0], args[1], args[2], sRe };
						return;
					}
					if (act == (string)GetResourceString(814930))
					{
						string sRe = GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(156212)).ToString();
						e.Result = new object[] { GetResourceString(9148), args[0], sRe };
						return;
					}
					if (act == (string)GetResourceString(814954))
					{
						string sRe = GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(156212)).ToString();
						e.Result = new object[] { GetResourceString(9148), args[0], sRe };
						return;
					}
					if (act == (string)GetResourceString(780460))
					{
						string sRe = GetNameValueByKey(GetWebResponseHeaders(GetHttpWebResponse(http)), GetResourceString(156212)).ToString();
						e.Result = new object[] { GetResourceString(9148), args[0], sRe };
						return;
					}
					e.Result = new object[] { GetResourceString(9148), "" };
					return;
				}
				// A non-success status is passed through as the first element.
				e.Result = new object[] { status, GetResourceString(14732) };
			}
			catch (System.Exception ex)
			{
				// Any unhandled exception becomes an error result carrying its message and is also
				// logged in full.
				e.Result = new object[] { GetResourceString(14732), ex.Message };
				LogDebugMessage(ConcatTwoStrings(GetResourceString(370262), ex.ToString()));
			}
			finally
			{
				// Closes sr when a branch returned or threw without closing it.
				if (sr != null)
				{
					sr.Close();
					sr = null;
				}
			}
		}
	}
}
