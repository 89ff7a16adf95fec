/*
 * Exposes native callbacks to the page hosted in the main form's Chromium browser. The constructor
 * registers ten JavaScript functions and wires each one to a handler in this class. Cheap lookups
 * (the WeChat list, the visitor type, the operators, a name lookup, coordinate conversion) compute
 * a string and set it as the JavaScript return value straight away. Heavier work (syncing chat
 * records, querying them, loading session messages, updating visitor archives) goes to the thread
 * pool with the first argument as a JSON string. Each worker later sends its result back by
 * running script in a named frame, with a JSON payload placed between two resource strings.
 * Function names, JSON keys, SQL text and script fragments all come from GetResourceString by
 * numeric id.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNo;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using ObviNo.Codes.Dal;
using ObviNo.Codes.Model;
using ObviNo.Codes.Pool;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;

namespace Bridge
{
	/// <summary>
	/// Bridge object handed to the browser; its handlers run when page script calls the registered
	/// functions.
	/// </summary>
	internal class JsBridgeObject : JSObject
	{
		/// <summary>
		/// Kept as object and cast to HtmlUIForm or frmMain at each use; the background workers
		/// need it to reach the browser frame.
		/// </summary>
		private object mainForm;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JsBridgeObject(frmMain form)
		{
			// The form is stored before any function is registered, so every handler finds it set.
			// Each AddFunction result is cast to JSFunction so its Execute event can be
			// subscribed.
			this.mainForm = form;
			(AddFunction((string)GetResourceString(174)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnGetWeChatList);
			(AddFunction((string)GetResourceString(204)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnSyncChatRecords);
			(AddFunction((string)GetResourceString(234)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnQueryChatRecords);
			(AddFunction((string)GetResourceString(268)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnGetSessionMessages);
			(AddFunction((string)GetResourceString(302)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnUpdateVisitorArchives);
			(AddFunction((string)GetResourceString(334)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnGetWeChatName);
			(AddFunction((string)GetResourceString(364)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnConvertCoordinate);
			(AddFunction((string)GetResourceString(388)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnGetVisitorType);
			(AddFunction((string)GetResourceString(420)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnGetOperators);
			(AddFunction((string)GetResourceString(456)) as JSFunction).Execute += new CfrV8HandlerExecuteEventHandler(this.OnPlayVoice);
		}

		/// <summary>
		/// Returns the pool's items as a JSON array string; on an exception it returns whatever
		/// items were added before the failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetWeChatList(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JArray jArray = new JArray();
			try
			{
				List<PoolWeChatItem> list = AsApplication.WeChatList.GetList();
				foreach (PoolWeChatItem poolWeChatItem in list)
				{
					jArray.Add(poolWeChatItem.GetJson());
				}
			}
			catch (Exception ex)
			{
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(478));
			}
			// Formatting.None gives compact single-line JSON.
			e.SetReturnValue(CfrV8Value.CreateString(jArray.ToString(Formatting.None, new JsonConverter[0])));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetVisitorType(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Returns the stored value unchanged.
			e.SetReturnValue(CfrV8Value.CreateString((string)PublicData.VisitorType));
		}

		/// <summary>
		/// Returns the Operators JSON array with its elements sorted as strings, or "[]" when the
		/// setting is empty or cannot be parsed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetOperators(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JArray jArray = new JArray();
			try
			{
				bool flag = !string.IsNullOrEmpty((string)PublicData.Operators);
				if (flag)
				{
					jArray = JArray.Parse((string)PublicData.Operators);
					List<string> list = new List<string>();
					int i = 0;
					while (i < jArray.Count)
					{
						// JValue.ToString yields the bare text of a string element, so the sorted
						// list holds plain strings; number elements become their text form.
						list.Add(jArray[i].ToString());
						i++;
					}
					// The parsed array is reused: it is cleared and refilled in sorted order, for
					// example ["b","a"] becomes ["a","b"].
					jArray.Clear();
					List<string> list2 = list.OrderBy(item => item).ToList<string>();
					foreach (string text in list2)
					{
						jArray.Add(text);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(508));
			}
			// If JArray.Parse throws, jArray is still the empty array created above.
			e.SetReturnValue(CfrV8Value.CreateString(jArray.ToString()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetWeChatName(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Expects at least one argument; its string form is the key handed to GetWeChatName.
			string text = e.Arguments[0].ToString();
			e.SetReturnValue(CfrV8Value.CreateString((string)AsApplication.WeChatList.GetWeChatName(text)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSyncChatRecords(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// The worker is queued only when a first argument exists and its StringValue is
			// non-null; otherwise the call does nothing and nothing is sent back.
			bool flag = e.Arguments.Length != 0;
			bool flag2;
			if (flag)
			{
				flag2 = (e.Arguments[0].StringValue != null);
			}
			else
			{
				flag2 = false;
			}
			if (flag2)
			{
				string text = e.Arguments[0].ToString();
				// The work runs on the thread pool so the JavaScript call returns at once; the
				// result reaches the page later through ExecuteJavaScript.
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.SyncChatRecords), text);
			}
		}

		/// <summary>
		/// Pages records from the LrclientAPI call into the local SQLite file by moving two tick
		/// cursors forward until the server returns no more rows. It then reports success or an
		/// error, plus a month date range, to the page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SyncChatRecords(object state)
		{
			// Created up front so the catch block and the final script call always have a model to
			// fill and send.
			SetParaResultModel setParaResultModel = new SetParaResultModel();
			try
			{
				JObject jObject = JObject.Parse(state.ToString());
				// Path of the SQLite file the sync writes into.
				string text = (string)PublicClass.GetTordeLioDataPath(PublicData.SiteID + (string)GetResourceString(544), (string)GetResourceString(562));
				// The same key is read into AppId by LoadSessionMessages.
				string text2 = jObject[(string)GetResourceString(592)].ToString();
				string text3 = jObject[(string)GetResourceString(606)].ToString();
				// text4 is text3 with a resource substring removed; it replaces text3 in the
				// request and is part of the cursor key.
				string text4 = text3.Replace((string)GetResourceString(630), "");
				// The stored cursor is a string of two tick values joined by '|'.
				string text5 = (string)DaoMaxTicks.GetMaxTick(text2, text4);
				// Without a stored cursor, both ticks start at the date built from text3 plus a
				// suffix.
				long num = ConvertTo.ToDateTime(text3 + (string)GetResourceString(636)).Ticks;
				long num2 = num;
				bool flag = false;
				bool flag2 = !string.IsNullOrEmpty(text5);
				if (flag2)
				{
					// A stored "100|200" gives num 100 and num2 200. A value without '|' throws,
					// and the catch reports it to the page.
					num = ConvertTo.ToLong(text5.Split(new char[]
					{
						'|'
					})[0]);
					num2 = ConvertTo.ToLong(text5.Split(new char[]
					{
						'|'
					})[1]);
					flag = true;
				}
				jObject[(string)GetResourceString(606)] = text4;
				// Add is used once here, because JObject.Add throws on a duplicate key; the loop
				// then overwrites both values through the indexer.
				jObject.Add((string)GetResourceString(664), num);
				jObject.Add((string)GetResourceString(702), num2);
				// Each pass sends the current ticks, stores the returned rows in one transaction,
				// and moves the ticks forward. It stops on a null or non-zero response, a failed
				// transaction, or a page with both arrays empty.
				for (; ; )
				{
					List<string> list = new List<string>();
					List<SQLiteParameter[]> list2 = new List<SQLiteParameter[]>();
					jObject[(string)GetResourceString(664)] = num;
					jObject[(string)GetResourceString(702)] = num2;
					setParaResultModel = (SetParaResultModel)ServiceHelper.LrclientAPI((string)GetResourceString(740), jObject);
					// A null response leaves a fresh model whose only set field is the error
					// message.
					bool flag3 = setParaResultModel == null;
					if (flag3)
					{
						setParaResultModel = new SetParaResultModel();
						setParaResultModel.errmsg = (string)GetResourceString(766);
						break;
					}
					bool flag4 = setParaResultModel.code == 0;
					// A non-zero code ends the loop, and the server's model, including its
					// message, goes to the page.
					if (!flag4)
					{
						break;
					}
					JObject jObject2 = JObject.Parse(setParaResultModel.data.ToString());
					DateTime dateTime;
					// The next request starts one second (10,000,000 ticks) past each tick the
					// server returned, so boundary rows are not fetched again.
					dateTime = new DateTime(long.Parse(jObject2[(string)GetResourceString(664)].ToString()));
					dateTime = dateTime.AddSeconds(1.0);
					num = dateTime.Ticks;
					dateTime = new DateTime(long.Parse(jObject2[(string)GetResourceString(702)].ToString()));
					dateTime = dateTime.AddSeconds(1.0);
					num2 = dateTime.Ticks;
					// flag picks the cursor statement. Without a stored cursor, the first page
					// uses statement 1072 and sets flag, so later pages use 782. Both take the
					// same three parameters, keyed by text2 + text4.
					bool flag5 = flag;
					if (flag5)
					{
						list.Add((string)GetResourceString(782));
						List<SQLiteParameter[]> list3 = list2;
						SQLiteParameter[] array = new SQLiteParameter[3];
						array[0] = new SQLiteParameter((string)GetResourceString(988), num2);
						array[1] = new SQLiteParameter((string)GetResourceString(1022), num);
						array[2] = new SQLiteParameter((string)GetResourceString(1056), text2 + text4);
						list3.Add(array);
					}
					else
					{
						flag = true;
						list.Add((string)GetResourceString(1072));
						List<SQLiteParameter[]> list4 = list2;
						SQLiteParameter[] array = new SQLiteParameter[3];
						array[0] = new SQLiteParameter((string)GetResourceString(988), num2);
						array[1] = new SQLiteParameter((string)GetResourceString(1022), num);
						array[2] = new SQLiteParameter((string)GetResourceString(1056), text2 + text4);
						list4.Add(array);
					}
					// Each item under this key becomes one execution of statement 1326 with seven
					// parameters, the last being text2.
					JArray jArray = JArray.Parse(jObject2[(string)GetResourceString(1290)].ToString());
					foreach (JToken jToken in jArray)
					{
						list.Add((string)GetResourceString(1326));
						list2.Add(
							new SQLiteParameter[]
							{
									new SQLiteParameter((string)GetResourceString(1686), jToken[GetResourceString(1710)].ToString()),
									new SQLiteParameter((string)GetResourceString(1732), jToken[GetResourceString(1756)].ToString()),
									new SQLiteParameter((string)GetResourceString(1778), jToken[GetResourceString(1800)].ToString()),
									new SQLiteParameter((string)GetResourceString(1820), jToken[GetResourceString(1844)].ToString()),
									new SQLiteParameter((string)GetResourceString(1866), jToken[GetResourceString(1886)].ToString()),
									new SQLiteParameter((string)GetResourceString(1904), jToken[GetResourceString(1934)].ToString()),
									new SQLiteParameter((string)GetResourceString(1962), text2)
							}
						);
					}
					// Each item under this key becomes statement 2014. The message text is passed
					// through ReplaceWXFaceToHtml with size 22 and then URL-encoded before it is
					// stored.
					JArray jArray2 = JArray.Parse(jObject2[(string)GetResourceString(1978)].ToString());
					foreach (JToken jToken2 in jArray2)
					{
						list.Add((string)GetResourceString(2014));
						list2.Add(
							new SQLiteParameter[]
							{
									new SQLiteParameter((string)GetResourceString(2366), jToken2[GetResourceString(2382)].ToString()),
									new SQLiteParameter((string)GetResourceString(1686), jToken2[GetResourceString(1710)].ToString()),
									new SQLiteParameter((string)GetResourceString(2396), jToken2[GetResourceString(2414)].ToString()),
									new SQLiteParameter((string)GetResourceString(2430), jToken2[GetResourceString(2450)].ToString()),
									new SQLiteParameter((string)GetResourceString(2468), HttpUtility.UrlEncode(WXFaceHelper.ReplaceWXFaceToHtml(jToken2[GetResourceString(2488)].ToString(), 22))),
									new SQLiteParameter((string)GetResourceString(2506), jToken2[GetResourceString(2542)].ToString()),
									new SQLiteParameter((string)GetResourceString(2576), jToken2[GetResourceString(2602)].ToString())
							}
						);
					}
					// The cursor statement goes first in the same list, so the advanced ticks and
					// the page's rows commit or fail together.
					bool flag7 = list.Count > 0;
					if (flag7)
					{
						// The connection string is resource 2626 followed by the file path. A
						// failed transaction sets and logs an error and stops paging, leaving code
						// as the server returned it.
						bool flag8 = !SQLiteDataHelper.ExecuteSqlTran((string)GetResourceString(2626) + text, list, list2);
						if (flag8)
						{
							setParaResultModel.errmsg = (string)GetResourceString(2654);
							ErrorLog.AddLog((string)GetResourceString(2654));
							break;
						}
					}
					// The empty page is checked after its transaction, so the final cursor is
					// still saved.
					bool flag9 = jArray.Count == 0 && jArray2.Count == 0;
					if (flag9)
					{
						break;
					}
				}
				// On success, data is replaced with a range running from the date built from text3
				// plus a suffix to one month later minus one day. Day 1 of a month gives that
				// month's last day; day 15 gives day 14 of the next month.
				bool flag10 = setParaResultModel.code == 0;
				if (flag10)
				{
					string text6 = text3 + (string)GetResourceString(2674);
					DateTime dateTime2 = Convert.ToDateTime(text6);
					JObject jObject3 = new JObject();
					jObject3.Add((string)GetResourceString(2684), dateTime2.ToString((string)GetResourceString(2706)));
					jObject3.Add((string)GetResourceString(1886), dateTime2.AddMonths(1).AddDays(-1.0).ToString((string)GetResourceString(2706)));
					setParaResultModel.data = jObject3;
				}
			}
			catch (Exception ex)
			{
				// The exception text becomes errmsg; the model is still sent to the page after
				// this block.
				setParaResultModel.errmsg = ex.Message;
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(2730));
			}
			((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame((string)GetResourceString(2794)).ExecuteJavaScript((string)GetResourceString(2820) + setParaResultModel.GetJson() + (string)GetResourceString(2860));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnQueryChatRecords(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Queues the query only when an argument exists; with none, the page gets no reply.
			bool flag = e.Arguments != null && e.Arguments.Length != 0;
			if (flag)
			{
				string text = e.Arguments[0].ToString();
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryChatRecords), text);
			}
		}

		/// <summary>
		/// Builds a two-statement SQLite query from the JSON filter. The first result table is
		/// returned as rows, and the second table's row count is returned as the total. The page
		/// always receives a success flag and a message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QueryChatRecords(object state)
		{
			JObject jObject = new JObject();
			bool flag = false;
			// The default message, which is sent when an exception escapes before the query runs.
			string text = (string)GetResourceString(2866);
			try
			{
				JObject jObject2 = JObject.Parse(state.ToString());
				int num = Convert.ToInt32(jObject2[(string)GetResourceString(2878)].ToString());
				int num2 = Convert.ToInt32(jObject2[(string)GetResourceString(2898)].ToString());
				// Each text value has its single quotes doubled by EscapeSqlValue, because it is
				// concatenated straight into the SQL text.
				string text2 = EscapeSqlValue(jObject2[(string)GetResourceString(2684)].ToString());
				string text3 = EscapeSqlValue(jObject2[(string)GetResourceString(1886)].ToString());
				string text4 = EscapeSqlValue(jObject2[(string)GetResourceString(592)].ToString());
				string text5 = EscapeSqlValue(jObject2[(string)GetResourceString(2920)].ToString());
				int num3 = 0;
				string text6 = (string)PublicClass.GetTordeLioDataPath(PublicData.SiteID + (string)GetResourceString(544), PublicClass.ChatAndMsgDbFileName);
				try
				{
					string text7 = "";
					// Filter fragments are added only for non-empty values; if both are empty,
					// text7 stays "" and no extra condition is inserted.
					bool flag2 = !string.IsNullOrEmpty(text5);
					if (flag2)
					{
						text7 = text7 + (string)GetResourceString(2948) + text5 + (string)GetResourceString(2984) + text5 + (string)GetResourceString(3030);
					}
					bool flag3 = !string.IsNullOrEmpty(text4);
					if (flag3)
					{
						text7 = text7 + (string)GetResourceString(3042) + text4 + (string)GetResourceString(3070);
					}
					// The start value, end value and filter appear twice, once in each statement.
					// Only the first statement gets the two paging numbers: array[7] is (num2 − 1)
					// × num and array[9] is num, so num 20 and num2 3 give 40 and 20.
					object[] array = new object[17];
					array[0] = GetResourceString(3078);
					array[1] = text2;
					array[2] = GetResourceString(4292);
					array[3] = text3;
					array[4] = GetResourceString(4354);
					array[5] = text7;
					array[6] = GetResourceString(4382);
					array[7] = (num2 - 1) * num;
					array[8] = GetResourceString(4824);
					array[9] = num;
					array[10] = GetResourceString(4834);
					array[11] = text2;
					array[12] = GetResourceString(4292);
					array[13] = text3;
					array[14] = GetResourceString(4354);
					array[15] = text7;
					array[16] = GetResourceString(5398);
					string text8 = string.Concat(array);
					DataSet dataSet = (DataSet)SQLiteDataHelper.Query((string)GetResourceString(2626) + text6, text8);
					// Fewer than two tables means the query did not produce both results; message
					// 5608 is sent and flag stays false.
					bool flag4 = dataSet == null || dataSet.Tables.Count < 2;
					if (flag4)
					{
						text = (string)GetResourceString(5608);
					}
					else
					{
						DataTable dataTable = dataSet.Tables[0];
						DataTable dataTable2 = dataSet.Tables[1];
						JArray jArray = new JArray();
						bool flag5 = dataTable != null && dataTable.Rows.Count > 0;
						if (flag5)
						{
							// Json.NET serializes a DataTable as an array of row objects, one
							// property per column.
							jArray = JArray.Parse(JsonConvert.SerializeObject(dataTable));
							// The total is set only when the first table has rows; otherwise it
							// stays 0 and the list is empty.
							num3 = dataTable2.Rows.Count;
						}
						jObject.Add((string)GetResourceString(5558), jArray);
						jObject.Add((string)GetResourceString(5584), num3);
						flag = true;
					}
				}
				catch (Exception ex)
				{
					// Errors from the query itself replace the message; errors from parsing the
					// input fall through to the outer catch, which only logs.
					text = ex.Message;
					ErrorLog.AddErrorLog(ex, (string)GetResourceString(5628));
				}
			}
			catch (Exception ex2)
			{
				ErrorLog.AddErrorLog(ex2, (string)GetResourceString(5684));
			}
			// Added last so these keys appear even after an exception.
			jObject.Add((string)GetResourceString(5728), flag);
			jObject.Add((string)GetResourceString(5746), text);
			((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame((string)GetResourceString(2794)).ExecuteJavaScript((string)GetResourceString(5760) + jObject.ToString() + (string)GetResourceString(2860));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetSessionMessages(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			bool flag = e.Arguments != null && e.Arguments.Length != 0;
			if (flag)
			{
				string text = e.Arguments[0].ToString();
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadSessionMessages), text);
			}
		}

		/// <summary>
		/// Reads a session's messages from the local store, turns each row into a MakeChatHtmlModel
		/// JSON entry, and adds the visitor archive fetched from the service. The result goes to
		/// the page with a flag and a message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSessionMessages(object state)
		{
			JObject jObject = new JObject();
			bool flag = false;
			string text3 = "";
			try
			{
				JObject jObject2 = JObject.Parse(state.ToString());
				string text = jObject2[(string)GetResourceString(1710)].ToString();
				string text2 = jObject2[(string)GetResourceString(5812)].ToString();
				// Only Item1 of the returned tuple is used.
				DataTable dataTable = DaoChat.GetMsgInfoBySessionId(text).Item1;
				JArray jArray = new JArray();
				bool flag2 = dataTable != null && dataTable.Rows.Count > 0;
				// With no rows, flag stays false and the message is set, but an empty list and the
				// archive are still sent.
				if (!flag2)
				{
					text3 = (string)GetResourceString(5828);
				}
				else
				{
					bool flag3 = dataTable != null && dataTable.Rows.Count > 0;
					if (flag3)
					{
						foreach (DataRow dataRow in dataTable.Rows)
						{
							MakeChatHtmlModel makeChatHtmlModel = new MakeChatHtmlModel();
							makeChatHtmlModel.AppId = dataRow[(string)GetResourceString(592)].ToString();
							makeChatHtmlModel.CreateTime = dataRow[(string)GetResourceString(2602)].ToString();
							makeChatHtmlModel.Message = dataRow[(string)GetResourceString(2488)].ToString();
							// MsgType and Source go through Convert.ToInt32, so a non-numeric cell
							// throws and the whole result reports the exception message.
							makeChatHtmlModel.MsgType = Convert.ToInt32(dataRow[(string)GetResourceString(2450)].ToString());
							makeChatHtmlModel.NickName = dataRow[(string)GetResourceString(1800)].ToString();
							makeChatHtmlModel.ServiceUserName = dataRow[(string)GetResourceString(2542)].ToString();
							makeChatHtmlModel.Source = Convert.ToInt32(dataRow[(string)GetResourceString(2414)].ToString());
							makeChatHtmlModel.MsgId = dataRow[(string)GetResourceString(2382)].ToString();
							jArray.Add((JToken)makeChatHtmlModel.GetJson());
						}
						flag = true;
					}
				}
				jObject.Add((string)GetResourceString(5852), jArray);
				// The archive is fetched even when there are no messages; an empty reply becomes
				// an empty object so the key is always present.
				string visitorArchives = (string)ServiceHelper.GetVisitorArchives(text2);
				bool flag7 = string.IsNullOrEmpty(visitorArchives);
				if (flag7)
				{
					jObject.Add((string)GetResourceString(5878), new JObject());
				}
				else
				{
					jObject.Add((string)GetResourceString(5878), JObject.Parse(visitorArchives));
				}
			}
			catch (Exception ex)
			{
				// An exception can leave the list or archive key unset, but flag and message are
				// always added below.
				text3 = ex.Message;
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(5904));
			}
			jObject.Add((string)GetResourceString(5728), flag);
			jObject.Add((string)GetResourceString(5746), text3);
			((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame((string)GetResourceString(2794)).ExecuteJavaScript((string)GetResourceString(5972) + JsonConvert.SerializeObject(jObject) + (string)GetResourceString(2860));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdateVisitorArchives(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Expects one argument; its string form is passed on unchanged as the archive payload.
			string text2 = e.Arguments[0].ToString();
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.UpdateVisitorArchives), text2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateVisitorArchives(object state)
		{
			SetParaResultModel setParaResultModel = new SetParaResultModel();
			try
			{
				string msg = "";
				// On failure the service's message becomes errmsg. Success sets code to 0
				// explicitly, and that is what the page sees.
				bool flag = !ServiceHelper.UpdateVisitorArchives(state.ToString(), out msg);
				if (flag)
				{
					setParaResultModel.errmsg = msg;
				}
				else
				{
					setParaResultModel.code = 0;
				}
			}
			catch (Exception ex)
			{
				setParaResultModel.errmsg = ex.Message;
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(6034));
			}
			((HtmlUIForm)this.mainForm).Chromium.Browser.GetFrame((string)GetResourceString(2794)).ExecuteJavaScript((string)GetResourceString(6080) + setParaResultModel.GetJson() + (string)GetResourceString(2860));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnConvertCoordinate(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			try
			{
				// Takes two numeric arguments and returns the output of MapConverter.WGS84ToBD09
				// as a JSON object under two keys.
				double doubleValue = e.Arguments[0].DoubleValue;
				double doubleValue2 = e.Arguments[1].DoubleValue;
				double num;
				double num2;
				MapConverter.WGS84ToBD09(doubleValue, doubleValue2, out num, out num2);
				JObject jObject = new JObject();
				jObject.Add((string)GetResourceString(6140), num);
				jObject.Add((string)GetResourceString(6146), num2);
				e.SetReturnValue(CfrV8Value.CreateString(jObject.ToString()));
			}
			catch (Exception ex)
			{
				ErrorLog.AddErrorLog(ex, (string)GetResourceString(6152));
				// Any exception, such as fewer than two arguments, returns an empty string instead
				// of JSON.
				e.SetReturnValue(CfrV8Value.CreateString(""));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlayVoice(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			bool flag = e.Arguments != null && e.Arguments.Length != 0;
			bool flag2;
			if (flag)
			{
				// Playback happens only when a first argument exists and its string form is
				// non-empty.
				flag2 = string.IsNullOrEmpty(e.Arguments[0].ToString());
			}
			else
			{
				flag2 = true;
			}
			if (!flag2)
			{
				string text = e.Arguments[0].ToString();
				JObject jObject = JObject.Parse(text);
				// Key 2382 is the same key LoadSessionMessages reads into MsgId; the form is
				// passed so the player can use it.
				AudioPlayerUtil.Play(jObject[(string)GetResourceString(6176)].ToString(), jObject[(string)GetResourceString(2382)].ToString(), (frmMain)this.mainForm);
			}
		}

		/// <summary>
		/// Doubles each single quote for embedding in a quoted SQL literal, so a'b becomes a''b;
		/// null is returned unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int id)
		{
			return ResourceStore.ResourceLookup.TeCVmM4J9V(id);
		}
	}
}
