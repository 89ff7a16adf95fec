/*
 * Wraps five actions of a remote OpenApi.ashx endpoint under SystemPara.Point_URL. Each request is
 * built as compact JSON from the caller's arguments and PeldaRio values such as SITEID, sent
 * through LRAccess.HttpPost, and the JSON reply is checked for a boolean success flag. Every
 * method returns a JObject: code 0 with a settings object on success, code 1 when success is false
 * (the reply's error text goes to Plug.CommandTypeValue), and code 6 when any step throws.
 * CreateQrcode generates an id that it both sends and returns, and GetBindState takes an id to
 * query.
 */
using System;
using System.Xml;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
	public partial class SettingsManage
	{

		#region 创建二维码
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject CreateQrcode()
		{
			JObject objRet = new JObject();
			
			try
			{
				string loginname = (string)PeldaRio.USERID;
				string siteid = (string)PeldaRio.SITEID;
				string isadmin = (string)PeldaRio.ISADMIN;
				string sn = (string)PeldaRio.SN;
				
				// The "n" format gives 32 hex digits with no hyphens. The id is created here so
				// the caller receives the same value the server was sent.
				string id = Guid.NewGuid().ToString("n");
				
				JObject subReq = new JObject();
				subReq.Add("loginname", loginname);
				subReq.Add("siteid", siteid);
				subReq.Add("isadminpermission", isadmin);
				subReq.Add("sn", sn);
				subReq.Add("id", id);

				string url = SystemPara.Point_URL + "Services/OpenApi.ashx?action=createqrcode";

				// Formatting.None serialises the request as a single line of JSON with no
				// indentation.
				string content = LRAccess.HttpPost(url, JsonConvert.SerializeObject(subReq, Formatting.None), false);
				JObject objContent = JObject.Parse(content);
				// The explicit bool cast throws if success is missing or not convertible, so such
				// a reply ends in the catch with code 6, not code 1.
				var success = (bool)objContent["success"];
				if (!success)
				{
					// If the failed reply carries no error field, ToString on the null token
					// throws, and the result becomes code 6 instead of 1.
					Plug.CommandTypeValue("SettingsManage-CreateQrcode:" + objContent["error"].ToString());
					objRet.Add("code", 1);
					return objRet;
				}
				
				JObject objJson = new JObject();
				// JToken.ToString returns the plain text for a string value but indented JSON text
				// for an object or array, so callers always get a string here and must parse it
				// themselves.
				objJson.Add("data", objContent["data"].ToString());
				objJson.Add("id", id);
				
				// The settings object pairs the server's data with the locally generated id, so a
				// later call such as GetBindState can use that id.
				objRet.Add("settings", objJson);
				objRet.Add("code", 0);
				
			}
			catch (System.Exception ex)
			{
				// Code 6 marks a local failure such as a transport error, unparsable JSON or a
				// missing field, which keeps it apart from code 1, where the server answered with
				// success false.
				objRet.Add("code", 6);
				Plug.CommandTypeValue("SettingsManage-CreateQrcode:" + ex.ToString());
			}
			
			return objRet;
		}
		#endregion

		#region 查询绑定状态
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject GetBindState(string id)
		{
			JObject objRet = new JObject();
			
			try
			{
				JObject objJson = new JObject();
				
				JObject subReq = new JObject();
				subReq.Add("id", id);

				string url = SystemPara.Point_URL + "Services/OpenApi.ashx?action=getbindstate";

				string content = LRAccess.HttpPost(url, JsonConvert.SerializeObject(subReq, Formatting.None), false);
				JObject objContent = JObject.Parse(content);
				var success = (bool)objContent["success"];
				if (!success)
				{
					Plug.CommandTypeValue("SettingsManage-GetBindState:" + objContent["error"].ToString());
					objRet.Add("code", 1);
					return objRet;
				}
				
				objJson = new JObject();
				// State, msg and list are each copied as strings. If any of them is absent,
				// ToString throws and the method returns code 6.
				objJson.Add("state", objContent["state"].ToString());
				objJson.Add("msg", objContent["msg"].ToString());
				objJson.Add("list", objContent["list"].ToString());
				
				objRet.Add("settings", objJson);
				objRet.Add("code", 0);
				
			}
			catch (System.Exception ex)
			{
				objRet.Add("code", 6);
				Plug.CommandTypeValue("SettingsManage-GetBindState:" + ex.ToString());
			}
			
			return objRet;
		}
		#endregion
		

		#region 查询绑定昵称
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject GetNickname()
		{
			JObject objRet = new JObject();
			// Declared before the try so the catch can report the raw reply. It stays empty when
			// HttpPost itself throws.
			string content = "";
			try
			{
				string siteid = (string)PeldaRio.SITEID;
				
				JObject subReq = new JObject();
				subReq.Add("siteid", siteid);

				string url = SystemPara.Point_URL + "Services/OpenApi.ashx?action=getnickname";

				content = LRAccess.HttpPost(url, JsonConvert.SerializeObject(subReq, Formatting.None), false);
				JObject objContent = JObject.Parse(content);
				var success = (bool)objContent["success"];
				
				if (!success)
				{
					Plug.CommandTypeValue("SettingsManage-GetNickname:" + objContent["error"].ToString());
					objRet.Add("code", 1);
					return objRet;
				}
				
				JObject objJson = new JObject();
				objJson.Add("list", objContent["list"].ToString());
				
				objRet.Add("settings", objJson);
				objRet.Add("code", 0);
			}
			catch (System.Exception ex)
			{
				objRet.Add("code", 6);
				Plug.CommandTypeValue("SettingsManage-GetNickname:" + ex.ToString());
				// Reporting the raw text helps when JObject.Parse fails on a reply that is not
				// JSON.
				Plug.CommandTypeValue("SettingsManage-ExceptionValue:" + content);
			}
			return objRet;
		}
		#endregion
		
		#region 删除微信配置
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject DelWechat(string openid)
		{
			JObject objRet = new JObject();
			
			try
			{
				string siteid = (string)PeldaRio.SITEID;
				
				JObject subReq = new JObject();
				subReq.Add("siteid", siteid);
				// The openid is forwarded as given, without any check in this method.
				subReq.Add("openid", openid);
				
				string url = SystemPara.Point_URL + "Services/OpenApi.ashx?action=delwechat";
				
				string content = LRAccess.HttpPost(url, JsonConvert.SerializeObject(subReq, Formatting.None), false);
				JObject objContent = JObject.Parse(content);
				var success = (bool)objContent["success"];
				
				if (!success)
				{
					Plug.CommandTypeValue("SettingsManage-DelWechat:" + objContent["error"].ToString());
					objRet.Add("code", 1);
					return objRet;
				}
				
				JObject objJson = new JObject();
				objJson.Add("list", objContent["list"].ToString());
				
				objRet.Add("settings", objJson);
				objRet.Add("code", 0);
			}
			catch (System.Exception ex)
			{
				objRet.Add("code", 6);
				Plug.CommandTypeValue("SettingsManage-DelWechat:" + ex.ToString());
			}
			return objRet;
		}
		#endregion
		
		#region 查询当日场馆汇总
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject GetDaySummary(string strDate)
		{
			JObject objRet = new JObject();
			
			try
			{
				string siteid = (string)PeldaRio.SITEID;
				
				JObject subReq = new JObject();
				subReq.Add("siteid", siteid);
				// strDate is sent unchanged; no date parsing or validation happens here.
				subReq.Add("date", strDate);

				string url = SystemPara.Point_URL + "Services/OpenApi.ashx?action=getdaysummary";

				string content = LRAccess.HttpPost(url, JsonConvert.SerializeObject(subReq, Formatting.None), false);
				JObject objContent = JObject.Parse(content);
				var success = (bool)objContent["success"];
				
				if (!success)
				{
					Plug.CommandTypeValue("SettingsManage-GetDaySummary:" + objContent["error"].ToString());
					objRet.Add("code", 1);
					return objRet;
				}
				
				JObject objJson = new JObject();
				objJson.Add("list", objContent["list"].ToString());
				
				objRet.Add("settings", objJson);
				objRet.Add("code", 0);
				// Unlike list, count is added as the reply's own token rather than converted to a
				// string.
				objRet.Add("count", objContent["count"]);
				
			}
			catch (System.Exception ex)
			{
				objRet.Add("code", 6);
				Plug.CommandTypeValue("SettingsManage-GetDaySummary:" + ex.ToString());
			}
			
			return objRet;
		}
		#endregion
	}
}
