/*
 * Sends WeChat-business chat actions to the remote service at SystemPara.SWT_WXBIZ_SERVER_HOST.
 * Each call posts a compact JSON body to an asmx endpoint, with the site, OName and SN in the
 * query string, and then reads a numeric Result from the JSON reply. Failures are logged and are
 * never thrown to the caller.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Resources;
using EllaTec.Codes.Common;
using EllaTec.Codes.Http;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Dal
{
	public class DaoWxbizServer
	{
		/// <summary>
		/// Returns true only when the reply parses and its Result is 0. errmsg is always assigned
		/// on every path.
		/// </summary>
		public static bool SendMessage(string siteid, string oname, string sn, string openid, string content, int ishuanxing, string appid, out string errmsg)
		{
			bool result2 = default;

			try
			{
				JObject jObject = new JObject();
				jObject.Add("OpenId", openid);
				jObject.Add("AppId", appid);
				jObject.Add("Content", content);
				jObject.Add("ShuangXing", ishuanxing);
				string text = string.Format("{0}/WebService/WxBizMsgService.asmx/SendMessageWithAppId?SiteId={1}&OName={2}&SN={3}", SystemPara.SWT_WXBIZ_SERVER_HOST, siteid, oname, sn);
				string text2 = HttpUtil.SendHttpPost(text, jObject.ToString(Formatting.None, new JsonConverter[0]), null, 100000);
				JObject jObject2 = JObject.Parse(text2);
				// Stays -1 when the reply has no Result field, so a missing Result counts as a
				// failure.
				int result = -1;
				// If the reply has no IsError field, errmsg holds the literal text "IsError".
				errmsg = ((jObject2["IsError"] == null) ? "IsError" : jObject2["IsError"].ToString());

				if (jObject2.ContainsKey("Result"))
				{
					result = int.Parse(jObject2["Result"].ToString());
				}

				if (string.IsNullOrEmpty(text2) || result != 0)
				{
					result2 = false;
				}
				else
				{
					// For content with the image-and-link prefix, a successful send replaces
					// errmsg with a value read from a nested JSON string inside the reply.
					if (content.StartsWith("发送图片及链接:"))
					{
						errmsg = ConvertTo.ToObjectString(JObject.Parse(jObject2[LookupText(12892)].ToString())[LookupText(65722)]);
					}

					result2 = true;
				}
			}
			catch (Exception ex)
			{
				errmsg = "发送异常，请稍后重试";
				ErrorLog.AddErrorLog(ex, "微博消息SendMessage");
				result2 = false;
			}

			return result2;
		}

		/// <summary>
		/// Fire-and-forget. An empty reply or a non-zero Result is only logged, and exceptions are
		/// swallowed after logging. The site id is sent as VisitorId.
		/// </summary>
		public static void CloseChat(string siteid, string oname, string sn, string appid, string sid)
		{
			try
			{
				JObject jObject = new JObject();
				jObject.Add("VisitorId", siteid);
				jObject.Add("Sid", sid);
				jObject.Add("AppId", appid);
				string url = string.Format("{0}/WebService/WxBizMsgService.asmx/CloseSession2?SiteId={1}&OName={2}&SN={3}", SystemPara.SWT_WXBIZ_SERVER_HOST, siteid, oname, sn);
				string text = HttpUtil.SendHttpPost(url, jObject.ToString(Formatting.None, new JsonConverter[0]), new CookieContainer(), 10000);

				if (string.IsNullOrEmpty(text))
				{
					ErrorLog.AddLog(LookupText(142858));
					return;
				}

				JObject jObject2 = JObject.Parse(text);

				if (ConvertTo.ToInt(jObject2["Result"]) != 0)
				{
					ErrorLog.AddLog(LookupText(142918) + text);
				}
			}
			catch (Exception exception)
			{
				ErrorLog.AddErrorLog(exception, "关闭会话异常 CloseChat(CloseSession2)");
			}
		}

		internal static string LookupText(int id)
		{
			return StringResources.BU80j71M0D(id);
		}
	}
}
