/*
 * Gives the browser page two operations: a count of sent bills and a sync of visit records into a
 * local database. SearchSendCount is called from JavaScript with a JSON argument. It totals
 * BillCount for four groups of BillType over a SendTime date range in the site's clients SQLite
 * database, then sends the result back to the page by running script in the main frame.
 * AutoSycnAllVisitData pages records from the local query service into the customs mass database,
 * using the last RowNumber as a cursor. Both find their database through PublicClass's sites
 * folder and current site id, and both log failures through PublicClass.HandleExceptionLog instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Common;
using IxreDor.Model.Jsons.CustomsMass;

namespace IxreDor.BusinessLogic
{
	public partial class ClientVisitBLL : JSObject
	{
		/// <summary>
		/// Handles the JavaScript call, so it returns nothing to the caller and reports only by
		/// running script in the page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SearchSendCount(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// With no argument, or an empty first argument, nothing is queried and the page gets
			// no reply.
			if (e.Arguments == null || e.Arguments.Length == 0)
			{
				return;
			}
			if (string.IsNullOrEmpty(e.Arguments[0].ToString()))
			{
				return;
			}
			// Only StartDate and EndDate are bound as SQL parameters; the other fields are used
			// only in building the second command's text.
			JObject jobject = (JObject)JsonConvert.DeserializeObject(e.Arguments[0].ToString());
			string text = (string)jobject["StartDate"];
			string text2 = (string)jobject["EndDate"];
			string text3 = (string)jobject["EntCode"];
			string text4 = (string)jobject["CopAddress"];
			string text5 = (string)jobject["BillNo"];
			string text6 = (string)jobject["EntWareHouse"];
			string text7 = (string)jobject["BillType"];
			string text8 = (string)jobject["Bizop_Eetp"];
			string text10 = "";
			string text9 = "";
			bool flag = false;
			// The database file is found under the sites folder joined with the current site id,
			// so it changes when the current site changes.
			string text21 = Path.Combine(PublicClass.sitesFolder + PublicClass.currentSiteId, PublicClass.clientsDbFileName);
			try
			{
				using (SQLiteConnection sqliteConnection = new SQLiteConnection("Data Source=" + text21))
				{
					sqliteConnection.Open();
					using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
						{
							// The four SUMs are joined with '..' into one text value. SUM over no
							// matching rows gives NULL, which COALESCE turns into 0. An aggregate
							// with no GROUP BY returns exactly one row. SendTime's first ten
							// characters are compared as text, so the bounds must use the same
							// leading format.
							sqliteCommand.CommandText = string.Concat(new string[]
							{
								"SELECT COALESCE(SUM(CASE WHEN BillType IN('DecBill','IeInfo') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('DecClearBill','EndDecBill','IeInfoDecClear') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('DecBillClear','IeInfoDec') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('IeInfoClear','EndIeInfoDec') THEN BillCount ELSE 0 END),0) From tb_CB_VisitRecord where substr(SendTime,1,10)>=@StartDate and substr(SendTime,1,10)<=@EndDate"
							});
							sqliteCommand.Parameters.Add(new SQLiteParameter("@StartDate", text));
							sqliteCommand.Parameters.Add(new SQLiteParameter("@EndDate", text2));
							SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader();
							try
							{
								while (sqliteDataReader.Read())
								{
									// Each row gets ".." appended, so a result of "3..0..1..2"
									// becomes "3..0..1..2..".
									text9 = text9 + sqliteDataReader.GetValue(0).ToString() + "..";
								}
							}
							finally
							{
								if (sqliteDataReader != null)
								{
									((IDisposable)sqliteDataReader).Dispose();
								}
							}
						}
						// The second query runs only when the first one produced more than just
						// the separator.
						if (text9.Length > 2)
						{
							using (SQLiteCommand sqliteCommand2 = new SQLiteCommand(sqliteConnection))
							{
								sqliteCommand2.CommandText = string.Concat(new string[]
								{
									"SELECT COALESCE(SUM(CASE WHEN BillType IN('DecBill','IeInfo') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('DecClearBill','EndDecBill','IeInfoDecClear') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('DecBillClear','IeInfoDec') THEN BillCount ELSE 0 END),0)||'..'||COALESCE(SUM(CASE WHEN BillType IN('IeInfoClear','EndIeInfoDec') THEN BillCount ELSE 0 END),0) From tb_CB_VisitRecord where substr(SendTime,1,10)>=@StartDate and substr(SendTime,1,10)<=@EndDate",
									(text3 ?? "").Replace("'", "''"),
									"",
									(text4 ?? "").Replace("'", "''"),
									"",
									(text5 ?? "").Replace("'", "''"),
									"",
									(text6 ?? "").Replace("'", "''"),
									"",
									(text7 ?? "").Replace("'", "''"),
									"",
									(text8 ?? "").Replace("'", "''"),
									""
								});
								sqliteCommand2.Parameters.Add(new SQLiteParameter("@StartDate", text));
								sqliteCommand2.Parameters.Add(new SQLiteParameter("@EndDate", text2));
								SQLiteDataReader sqliteDataReader2 = sqliteCommand2.ExecuteReader();
								try
								{
									while (sqliteDataReader2.Read())
									{
										// flag records that the second query returned at least one
										// row.
										flag = true;
										text10 = text10 + sqliteDataReader2.GetValue(0).ToString() + "..";
									}
								}
								finally
								{
									if (sqliteDataReader2 != null)
									{
										((IDisposable)sqliteDataReader2).Dispose();
									}
								}
							}
						}
					}
					if (!flag)
					{
						// This fixed value is sent when the second query was skipped or read no
						// rows.
						text10 = "2..2..2..2";
					}
					// Substring drops only the last character. For example, "3..0..1..2.." becomes
					// "3..0..1..2.", and the two values are joined into a single script string.
					pForm.GetMainWebView().GetBrowser().GetFrame("").ExecuteJavascript(string.Concat(new string[]
					{
						"JE56",
						text10.Substring(0, text10.Length - 1),
						"",
						text9.Substring(0, text9.Length - 1),
						""
					}));
				}
			}
			catch (Exception ex)
			{
				// A bad JSON argument or a database error is logged here, and the page then gets
				// no reply.
				PublicClass.HandleExceptionLog("SearchSendCount", ex);
			}
		}

		/// <summary>
		/// Pulls batches from the local query service until it returns an empty body, a non-empty
		/// Message, or an empty Records array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AutoSycnAllVisitData(string startime, string endtime)
		{
			string str1 = Path.Combine(PublicClass.sitesFolder + PublicClass.currentSiteId, PublicClass.customsMassDbFileName);
			try
			{
				CustomsMassModel customsMassModel;
				string str2;
				bool flag;
				// The starting cursor is read from the DataReceivedCustomsReceipt data in the
				// customs mass database for the given time range.
				string str3 = CustomsBLL.GetTopKeyInfo("DataReceivedCustomsReceipt", str1, startime, endtime);
				while (true)
				{
					var request = new
					{
						Key = SettingClass.Instance.Setting.LR_Key,
						KeyInfo = str3 == "" ? "" : str3,
						Type = "TopKeyInfo",
						StartTime = startime,
						EndTime = endtime
					};
					string str5 = JsonConvert.SerializeObject(request);
					string str6 = SettingClass.Instance.Setting.LocalQueryUrl + "/api/DeclareCargo";
					string str4 = HttpHelper.PostJson(str6, str5);
					// Waits half a second after each request before handling the reply or sending
					// the next request.
					Thread.Sleep(500);
					if (str4.Length > 0)
					{
						JObject jobject = (JObject)JsonConvert.DeserializeObject(str4);
						// Any non-empty Message ends the sync with no retry.
						if (!jobject["Message"].ToString().Equals(""))
							break;
						JArray jarray = (JArray)JsonConvert.DeserializeObject(jobject["Records"].ToString());
						if (jarray.Count == 0)
							break;
						using (IEnumerator<JToken> enumerator = jarray.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								JToken current = enumerator.Current;
								customsMassModel = new CustomsMassModel();
								customsMassModel.BillType = current["BillType"].ToString();
								customsMassModel.EntCode = current["ReceiveId"].ToString();
								customsMassModel.CopAddress = current["ReceiveCusCode"].ToString();
								customsMassModel.EntWareHouse = current["Custom"].ToString();
								customsMassModel.BillNo = current["FormNo"].ToString();
								customsMassModel.BillTypeName = current["BillTypeName"].ToString();
								customsMassModel.Bizop_Eetp = current["Bizop_Eetp"].ToString();
								customsMassModel.Biztype = current["Biztype"].ToString();
								customsMassModel.PackNo = current["PackNo"].ToString();
								customsMassModel.FileFolder = current["FileFolder"].ToString();
								customsMassModel.RowNumber = current["RowNumber"].ToString();
								// Each record moves the cursor forward, so the next request asks
								// for rows after the last RowNumber in this batch.
								str3 = current["RowNumber"].ToString();
								str2 = CustomsBLL.UpdateNewMessageInfo("DataReceivedCustomsReceipt", "BillType", "" + current["BillType"].ToString() + "", str1);
								// When UpdateNewMessageInfo returns the record's own BillType, the
								// existing visit record is updated; otherwise the record goes
								// through GetVisitRecordFileName.
								flag = string.Equals(str2, current["BillType"].ToString());
								if (flag)
									customsMassModel.UpdateVisitRecord(str1);
								else
									customsMassModel.GetVisitRecordFileName(str1);
							}
						}
					}
					else
						break;
				}
			}
			catch (Exception ex)
			{
				// An exception stops the remaining batches, but records handled before it stay
				// written.
				PublicClass.HandleExceptionLog("AutoSycnAllVisitData", ex);
			}
		}
	}
}
