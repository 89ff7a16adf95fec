/*
 * Bridges three keyword-log actions from the embedded Chromium page to an HTTP backend: delete
 * one, delete a batch, and update a record's state. Each handler follows the same sequence. It
 * reads the first JavaScript argument as JSON, adds the AccountRefId from WB.LoginInstancePublic,
 * and posts the request to a path under SystemPara.WTBotUrl. It then maps the reply's "r" and "d"
 * fields to an {r, d} object and calls accuracyDataAnalysis. Finally it calls a page callback in
 * the "main" frame, or showTips if anything throws.
 */
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;

namespace ZalneZo
{
	internal partial class Keyword : JSObject
	{
		/// <summary>
		/// Deletes one keyword log entry; expects an argument like {"k":"..."} and answers through
		/// deleteKeywordLogCallback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteKeywordLog(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JObject jsonResult = new JObject();
			bool isResult = false;
			string tips = "";
			string arg = string.Empty;
			try
			{
				// A missing or empty argument leaves arg empty, and the later indexing then
				// throws, so the catch block runs instead of the callback.
				if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
				{
					arg = e.Arguments[0].ToString();
				}
				// The direct cast means a JSON array or scalar argument throws
				// InvalidCastException, handled by the catch block.
				JObject jsonParam = (JObject)JsonConvert.DeserializeObject(arg);
				string keyword = jsonParam["k"].ToString();
				JObject jsonObject = new JObject();
				jsonObject.Add("ZH", WB.LoginInstancePublic.accountInfo.AccountRefId);
				jsonObject.Add("k", keyword);
				string jsonData = JsonConvert.SerializeObject(jsonObject, Formatting.None);
				string str = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/spider/delKeywordLog", jsonData, 30);
				// An empty reply string is treated as no response, giving the connection-failure
				// tip with r false.
				if (str.Length == 0)
				{
					Console.WriteLine("服务器无响应");
					tips = "连接服务器失败";
				}
				else
				{
					JObject jsonResponse = (JObject)JsonConvert.DeserializeObject(str);
					// "r" is parsed from its string form, so True or true both count as success;
					// any non-boolean text throws FormatException into the catch block.
					if (Convert.ToBoolean(jsonResponse["r"].ToString()))
					{
						isResult = true;
					}
					else
					{
						Console.WriteLine("服务器返回：" + jsonResponse["d"].ToString());
						// Only an exact match on the server's expired-login text picks the
						// re-login tip; every other failure text gives the generic delete-failed
						// tip.
						if (jsonResponse["d"].ToString() == "登录已过期")
						{
							tips = "登录已过期，请重新登录";
						}
						else
						{
							tips = "删除失败";
						}
					}
				}
				// On success the page receives {"r":true,"d":""}, because tips keeps its empty
				// initial value.
				jsonResult.Add("r", isResult);
				jsonResult.Add("d", tips);
				// Runs whenever no exception occurred, including when the server reported failure.
				accuracyDataAnalysis(OperationType.SHANCHU, OperationContent.TUIJIANZHISHIKU, "");
				// The JObject's JSON text is spliced in directly as the JavaScript call argument,
				// so the page gets an object rather than a string.
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("deleteKeywordLogCallback(" + jsonResult.ToString() + ")");
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				// JsonConvert.ToString produces a quoted, escaped JavaScript string literal.
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("showTips(" + JsonConvert.ToString("操作失败") + ")");
			}
		}

		/// <summary>
		/// Deletes several keyword log entries at once; expects a JSON array argument and answers
		/// through batchDeleteKeywordLogCallback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BatchDeleteKeywordLog(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JObject jsonResult = new JObject();
			bool isResult = false;
			string tips = "";
			string arg = string.Empty;
			try
			{
				if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
				{
					arg = e.Arguments[0].ToString();
				}
				JArray jarray = (JArray)JsonConvert.DeserializeObject(arg);
				JObject jsonObject = new JObject();
				jsonObject.Add("ZH", WB.LoginInstancePublic.accountInfo.AccountRefId);
				// The array is sent as a string inside "k", so ["a","b"] becomes
				// "k":"[\"a\",\"b\"]" in the posted body.
				jsonObject.Add("k", JsonConvert.SerializeObject(jarray, Formatting.None));
				string jsonData = JsonConvert.SerializeObject(jsonObject, Formatting.None);
				string text = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/spider/batchDelKeywordLog", jsonData, 30);
				if (text.Length == 0)
				{
					Console.WriteLine("服务器无响应");
					tips = "连接服务器失败";
				}
				else
				{
					JObject jsonResponse = (JObject)JsonConvert.DeserializeObject(text);
					if (Convert.ToBoolean(jsonResponse["r"].ToString()))
					{
						isResult = true;
					}
					else
					{
						Console.WriteLine("服务器返回：" + jsonResponse["d"].ToString());
						if (jsonResponse["d"].ToString() == "登录已过期")
						{
							tips = "登录已过期，请重新登录";
						}
						else
						{
							tips = "删除失败";
						}
					}
				}
				jsonResult.Add("r", isResult);
				jsonResult.Add("d", tips);
				accuracyDataAnalysis(OperationType.SHANCHU, OperationContent.TUIJIANZHISHIKU, "");
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("batchDeleteKeywordLogCallback(" + jsonResult.ToString() + ")");
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("showTips(" + JsonConvert.ToString("操作失败") + ")");
			}
		}

		/// <summary>
		/// Changes a keyword log record's state; expects {"k":..., "t":...} and answers through
		/// updateKeywordLogStateCallback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatekeyWordLogstate(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JObject jsonResult = new JObject();
			bool isResult = false;
			string tips = "";
			string arg = string.Empty;
			try
			{
				if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
				{
					arg = e.Arguments[0].ToString();
				}
				JObject jobject = (JObject)JsonConvert.DeserializeObject(arg);
				string keyword = jobject["k"].ToString();
				// "t" is forwarded as text whatever its JSON type, so a number 2 becomes "2".
				string value = jobject["t"].ToString();
				JObject jsonParam = new JObject();
				jsonParam.Add("ZH", WB.LoginInstancePublic.accountInfo.AccountRefId);
				jsonParam.Add("k", keyword);
				jsonParam.Add("t", value);
				// Unlike the delete handlers, this request also carries the account name and a
				// local timestamp such as 2000-01-31 13:05:09.
				jsonParam.Add("n", WB.LoginInstancePublic.accountInfo.AccountName);
				jsonParam.Add("Time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				string jsonData = JsonConvert.SerializeObject(jsonParam, Formatting.None);
				string text2 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/spider/updatekeyWordLogstate", jsonData, 30);
				if (text2.Length == 0)
				{
					Console.WriteLine("服务器无响应");
					tips = "连接服务器失败";
				}
				else
				{
					JObject jobject2 = (JObject)JsonConvert.DeserializeObject(text2);
					if (Convert.ToBoolean(jobject2["r"].ToString()))
					{
						isResult = true;
					}
					else
					{
						Console.WriteLine("服务器返回：" + jobject2["d"].ToString());
						if (jobject2["d"].ToString() == "登录已过期")
						{
							tips = "登录已过期，请重新登录";
						}
						else
						{
							tips = "修改失败";
						}
					}
				}
				jsonResult.Add("r", isResult);
				jsonResult.Add("d", tips);
				// Recorded as a modify operation rather than a delete.
				accuracyDataAnalysis(OperationType.XIUGAI, OperationContent.TUIJIANZHISHIKU, "");
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("updateKeywordLogStateCallback(" + jsonResult.ToString() + ")");
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavascript("showTips(" + JsonConvert.ToString("操作失败") + ")");
			}
		}
	}
}
