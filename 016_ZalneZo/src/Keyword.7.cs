/*
 * Two JavaScript-callable handlers pass keyword requests from the embedded Chromium page to the
 * WTBot HTTP API. Each reports back by running a callback script in the "mainFrame" frame.
 * Deleting a category runs synchronously inside the handler, while loading the keyword log is
 * queued to the thread pool so the POST runs off the calling thread. Both build a JSON body whose
 * token comes from DecryptHelper.AesDecrypt applied to SessionHelper.GetKeywordUpdateTime. Both
 * treat an empty reply as a network error and turn a server msg of "-1" into an expired-login
 * message.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Chromium;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace ZalneZo
{
	internal partial class Keyword : JSObject
	{
		/// <summary>
		/// 删除关键词分类
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteCategories(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			string text = "";
			bool flag = false;
			JObject jobject = new JObject();
			try
			{
				// The handler acts only when the first argument has non-empty text; otherwise the
				// page receives no callback at all.
				bool flag2 = e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString());
				if (flag2)
				{
					string content = e.Arguments[0].ToString();
					JObject jobject2 = (JObject)JsonConvert.DeserializeObject(content);
					JObject jobject3 = new JObject();
					// Category "0" is refused locally with no HTTP call, and the page is told at
					// once through mDeleteCategories.
					bool flag3 = jobject2["cID"].ToString() == "0";
					if (flag3)
					{
						jobject["flag"] = false;
						jobject["msg"] = "默认分类不能删除";
						this.pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavascript("parent.mDeleteCategories(" + jobject.ToString() + ")");
					}
					else
					{
						jobject3["token"] = DecryptHelper.AesDecrypt(SessionHelper.GetKeywordUpdateTime().ToString());
						jobject3["cID"] = jobject2["cID"].ToString();
						string content2 = JsonConvert.SerializeObject(jobject3);
						string text2 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "api/Keyword/DeleteCategory", content2, 30);
						// An empty response body counts as a network failure, so flag stays false.
						bool flag4 = text2.Length == 0;
						if (flag4)
						{
							ToolDebug.SaveLogTxt("接口返回为空");
							text = "网络异常，请稍后重试";
						}
						else
						{
							JObject jobject4 = (JObject)JsonConvert.DeserializeObject(text2);
							bool flag5 = !bool.Parse(jobject4["flag"].ToString());
							if (flag5)
							{
								ToolDebug.SaveLogTxt("接口返回错误：" + jobject4["msg"].ToString());
								// When the server's msg is empty, text stays "", so the page
								// receives flag false with an empty message.
								bool flag6 = jobject4["msg"].ToString() != "";
								if (flag6)
								{
									bool flag7 = jobject4["msg"].ToString() == "-1";
									if (flag7)
									{
										text = "登录已失效，请重新登录";
									}
									else
									{
										text = "删除失败";
									}
								}
							}
							else
							{
								// On success a toast is shown first, then the delete is written to
								// the operation log, and the mDeleteCategories callback below
								// still fires with flag true.
								this.pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavascript("parent.layer.msg(" + DecryptHelper.AesDecrypt("9Q1/9aMg8OQ9ajHxn7RMhQFQ15/D35HD6m4bDqTZzfLCjWVTO4b0XENbtf4mkeHp") + ")");
								flag = true;
								OperationLogHelper.Save(OperationType.SHANCHU, OperationContent.FENZHISHEZHI, "");
							}
						}
						// Every outcome of the request that did not throw reaches this point, so
						// the page always learns the result of a non-default delete.
						jobject["flag"] = flag;
						jobject["msg"] = text;
						this.pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavascript("parent.mDeleteCategories(" + jobject.ToString() + ")");
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only logged, and the page receives no callback for them.
				ToolDebug.SaveLogTxt("删除关键词分类异常：" + ex.ToString());
			}
		}

		/// <summary>
		/// 加载关键词记录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetKeywordLog(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			string text = string.Empty;
			// Without a usable argument an empty string is queued, and the worker's JSON parse
			// then fails into its catch block.
			bool flag = e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString());
			if (flag)
			{
				text = e.Arguments[0].ToString();
			}
			// A pool thread runs the request, and the page hears the result only through
			// ajaxToGetMyKeywordLogSuccessed or the error toast.
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.AsynGetKeywordLog), text);
		}

		/// <summary>
		/// 异步加载关键词记录
		/// </summary>
		/// <param name="param"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AsynGetKeywordLog(object param)
		{
			JObject jobject = new JObject();
			bool flag = false;
			string text = "";
			JArray jarray = new JArray();
			try
			{
				JObject jobject2 = (JObject)JsonConvert.DeserializeObject(param.ToString());
				string text2 = jobject2["Q1vtbm1xyY"].ToString();
				string text3 = jobject2["key"].ToString();
				// int.Parse throws on a missing or non-numeric value, which sends control to the
				// catch below.
				int num = int.Parse(jobject2["totalCount"].ToString());
				int num2 = int.Parse(jobject2["ltV2JrUiyk"].ToString());
				// The page receives "0" for zsbzok unless the server call succeeds.
				string text4 = "0";
				JObject jobject3 = new JObject();
				jobject3["token"] = DecryptHelper.AesDecrypt(SessionHelper.GetKeywordUpdateTime().ToString());
				jobject3["Q1vtbm1xyY"] = text2;
				// The server receives one less than the page sent; for example, a totalCount of 5
				// is posted as 4.
				jobject3["totalCount"] = num - 1;
				jobject3["ltV2JrUiyk"] = num2;
				jobject3["key"] = text3;
				string content = JsonConvert.SerializeObject(jobject3);
				string text5 = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "api/WTBot/GetKeywordLog", content, 30);
				bool flag2 = text5.Length == 0;
				if (flag2)
				{
					ToolDebug.SaveLogTxt("接口返回为空");
					text = "网络异常，请稍后重试";
				}
				else
				{
					JObject jobject4 = (JObject)JsonConvert.DeserializeObject(text5);
					bool flag3 = !bool.Parse(jobject4["flag"].ToString());
					if (flag3)
					{
						ToolDebug.SaveLogTxt("接口返回错误：" + jobject4["msg"].ToString());
						bool flag4 = jobject4["msg"].ToString() == "-1";
						if (flag4)
						{
							text = "登录已失效，请重新登录";
						}
						else
						{
							text = "获取关键词记录失败";
						}
					}
					else
					{
						jarray = JArray.Parse(jobject4["data"].ToString());
						text4 = jobject4["zsbzok"].ToString();
						flag = true;
					}
				}
				// When the call fails, the defaults are sent: flag false, an empty data array and
				// zsbzok "0".
				jobject["flag"] = flag;
				jobject["msg"] = text;
				jobject["zsbzok"] = text4;
				jobject["data"] = jarray;
				this.pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavascript("parent.ajaxToGetMyKeywordLogSuccessed(" + jobject.ToString() + ")");
			}
			catch (Exception ex)
			{
				ToolDebug.SaveLogTxt(ex);
				// After an exception the page gets only a toast, not the keyword-log callback.
				this.pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavascript("parent.layer.msg(" + DecryptHelper.AesDecrypt("k5EXuDZGmBflVEu7t3bH9Q==") + ")");
			}
		}
	}
}
