/*
 * Posts request models to endpoints under the configured public web service URL and parses the
 * JSON replies, and tells whether a visitor id carries a fixed prefix. Each post serializes the
 * model, sends it through HttpUtil with the global proxy setting, and casts the parsed reply to a
 * JObject. The methods handle failure differently: one returns null, one returns an empty object,
 * and one only logs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace SolteTro.LR
{
	public class JuLiangAppManage
	{
		public static JObject SendMessage(JuLiangAppSendMsgRequest model)
		{
			JObject result;
			try
			{
				string text = PublicData.PublicWebServicesUrl + "/index.php/Admin/Live/GetLiveReceivedMsg";
				string str = JsonConvert.SerializeObject(model);
				// A reply that parses to something other than a JSON object makes the cast throw,
				// and the catch turns that into a null result.
				result = (JObject)JsonConvert.DeserializeObject(HttpUtil.SendHttpPost(text, str, PublicData.IsUseGlobalProxyValue, true));
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public static void SendSystemAutoReplyMsg(object objParam)
		{
			try
			{
				if (objParam != null)
				{
					JuLiangAppSendMsgRequest juLiangAppSendMsgRequest = objParam as JuLiangAppSendMsgRequest;
					// A request missing either the sender or the recipient id is dropped without a
					// post.
					if (juLiangAppSendMsgRequest != null && !string.IsNullOrEmpty(juLiangAppSendMsgRequest.openid) && !string.IsNullOrEmpty(juLiangAppSendMsgRequest.to_openid))
					{
						string text = PublicData.PublicWebServicesUrl + "/index.php/Admin/Live/SendSysAutoReply";
						string str = JsonConvert.SerializeObject(juLiangAppSendMsgRequest);
						JObject jobject = (JObject)JsonConvert.DeserializeObject(HttpUtil.SendHttpPost(text, str, PublicData.IsUseGlobalProxyValue, true));
					}
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug("SendSystemAutoReplyMsg exception:" + ex);
			}
		}

		public static JObject JuLiangAppsendTransferVisitorToCSMessage(JuLiangAppSendMsgRequest model)
		{
			JObject jobject;
			try
			{
				string text = PublicData.PublicWebServicesUrl + "/index.php/Admin/Live/SendToCsReceivedMsg";
				string str = JsonConvert.SerializeObject(model);
				jobject = (JObject)JsonConvert.DeserializeObject(HttpUtil.SendHttpPost(text, str, PublicData.IsUseGlobalProxyValue, true));
			}
			catch (Exception ex)
			{
				MyDeBug.debug("JuLiangAppsendTransferVisitorToCSMessage exception:" + ex);
				jobject = new JObject();
			}
			return jobject;
		}

		public static bool IsJuLiangAppVisitorByPrefix(string cid, string sid)
		{
			bool result;
			try
			{
				// The check ignores case, so "lrjuliang_42" upper-cases to "LRJULIANG_42" and
				// matches; a match on either id is enough.
				bool flag = (!string.IsNullOrEmpty(cid) && cid.ToUpper().StartsWith("LRJULIANG_")) || (!string.IsNullOrEmpty(sid) && sid.ToUpper().StartsWith("LRJULIANG_"));
				if (flag)
				{
					return true;
				}
			}
			catch
			{
			}
			result = false;
			return result;
		}

		public const string JuLiangVisitorIdentityPrefix = "LRJULIANG_";
	}
}
