/*
 * Asks a RESTful service whether this site holds a licence for the CALLROBOTEXP app and returns
 * the outcome as a JSON string with Success, IsAuth and ResultMsg. GetRobotAuth builds the request
 * from the site ID, posts it synchronously and scans the returned list of entries. It logs
 * failures instead of throwing, so callers always receive all three fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using IxreDor.Common;
using IxreDor.Model;

namespace IxreDor.Dal
{
	public class DaoRobot
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetRobotAuth()
		{
			JObject response = new JObject();
			JObject result = new JObject();
			bool success = false;
			string resultMsg = "";
			bool authorized = false;
			try
			{
				string value = PublicData.Instance.InitData.WebSiteID.ToUpper();

				JObject request = new JObject();
				request.Add("authcode", value);
				
				JObject appInfo = new JObject();
				appInfo.Add("appcode", "CALLROBOTEXP");
				// The app code is written as compact JSON and passed through TorvoNo.EnString2,
				// keyed by the same upper-cased site ID that is sent as authcode.
				request.Add("authstr", TorvoNo.EnString2(appInfo.ToString(Formatting.None, new JsonConverter[0]), value, 1));
				string url = "http://" + PublicConfig.RESTfulSiteIP + ":20000/jalrolor.svc/GetRobotAuth";
				string responseText = "";
				HttpWebRequest httpWebRequest = null;
				HttpWebResponse httpWebResponse = null;
				try
				{
					httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
					httpWebRequest.Method = "POST";
					httpWebRequest.ContentType = "application/json";
					byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(request.ToString(Formatting.None, new JsonConverter[0]));
					httpWebRequest.ContentLength = (long)bytes.Length;
					httpWebRequest.Timeout = 10000;
					httpWebRequest.Proxy = null;
					Stream requestStream = httpWebRequest.GetRequestStream();
					requestStream.Write(bytes, 0, bytes.Length);
					requestStream.Close();
					httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
					responseText = streamReader.ReadToEnd();
					streamReader.Close();
				}
				catch
				{
				}
				finally
				{
					if (httpWebRequest != null)
					{
						httpWebRequest.Abort();
					}
					if (httpWebResponse != null)
					{
						httpWebResponse.Close();
					}
				}
				if (responseText.Length > 0)
				{
					response = (JObject)JObject.Parse(responseText);
					// Success only mirrors the server's own flag. When the server returns false,
					// every field keeps its default and ResultMsg stays empty.
					if (bool.Parse(response["Success"].ToString()))
					{
						string jsonStr = response["Value"].ToString();
						JArray authList = (JArray)JArray.Parse(jsonStr);
						try
						{
							bool isEmpty = authList.Count == 0;
							if (isEmpty)
							{
								resultMsg = "no auth";
							}
							// Entries are checked one at a time. A match sets authorized and
							// nothing resets it, while each entry that does not match overwrites
							// ResultMsg with auth fail. ResultMsg can therefore read auth fail
							// even when authorized is true.
							for (int i = 0; i < authList.Count; i++)
							{
								if (authList[i]["appcode"].ToString() == "CALLROBOTEXP"
									&& authList[i]["type"].ToString() == "result"
									&& DateTime.Now < DateTime.Parse(authList[i]["expire"].ToString().Replace("T", " ")))
								{
									authorized = true;
								}
								else
								{
									resultMsg = "auth fail";
								}
							}
						}
						catch (Exception ex2)
						{
							ErrorLog.AddDebug("获取坐席外呼鉴权异常" + ex2.ToString());
						}
						success = true;
					}
				}
				else
				{
					resultMsg = ("auth fail");
				}
			}
			catch (Exception ex3)
			{
				ErrorLog.AddDebug("获取坐席外呼鉴权异常" + ex3.ToString());
			}
			result.Add("Success", success);
			result.Add("IsAuth", authorized);
			result.Add("ResultMsg", resultMsg);
			string json = result.ToString();
			return json;
		}
	}
}
