/*
 * Relays a bind-info form between the page and a remote server over HTTP POST, and wraps each
 * outcome in a JSON string with a boolean result and a msg. Every public method catches its own
 * exceptions, logs them and reports them through msg, so callers get JSON back instead of an
 * exception. Saving first uploads an embedded base64 image and swaps in its hosted address.
 * GetGuidAndQRCode calls GetQRCode, which calls GetAccessToken when the access token cached in
 * PublicData.Instance is empty or expired, so that token is state shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using TalleRel.Common;
using System.Web.Caching;
using System.Web;
using System.Drawing;
using System.IO;

namespace TalleRel.Dal
{

	public class DaoSetBindInfor
	{
		/// <summary>
		/// 初始化绑定信息界面
		/// </summary>
		/// <param name="para">传入参数 {siteid}</param>
		/// <returns>返回绑定信息 {result:true 成功，false 失败，msg:"", formData:服务器返回内容}</returns>
		public static string InitBindInfoFrm(string para)
		{
			bool flag = false;
			string msg = "";
			JObject j_para = new JObject();
			JObject jo = new JObject();
			try
			{
				// The site id comes from SystemPara, not from para; para is only sent as the
				// request body.
				string url = TalleRel.Common.SystemPara.TMSurl + "/getbind?siteid=" + SystemPara.Siteid;
				string jsonStr = TalleRel.Common.HttpUtil.SendHttpPost(url, para);
				if (jsonStr.Length == 0)
				{
					throw new Exception("服务器连接失败！");
				}
				else
				{
					// Assigned before the result check, so formData carries the server reply even
					// when result is false; if parsing fails, formData stays an empty object.
					j_para = JObject.Parse(jsonStr);

					// A reply with no result field makes this throw, and the catch turns the
					// exception text into msg.
					if (Convert.ToBoolean(j_para["result"].ToString()))
					{
						flag = true;
					} else
					{
						msg = Convert.ToString(j_para["msg"]);
					}

				}
			}
			catch (Exception e)
			{
				msg = e.Message;
				TalleRel.Common.MyDebug.debug("初始化绑定信息界面", e);
			}
			jo.Add("result", flag);
			jo.Add("msg", msg);
			jo.Add("formData", j_para);
			return jo.ToString();
		}
		/// <summary>
		/// 保存绑定信息
		/// </summary>
		/// <param name="para">传入参数：绑定信息表单JSON结构</param>
		/// <returns>返回处理结果 {result:true 成功，false 失败，msg:""}</returns>
		public static String SetBindInfo(string para)
		{
			bool flag = false;
			string msg = "";
			JObject j_para = new JObject();
			JObject jo = new JObject();
			try
			{
				JObject obj = JObject.Parse(para);
				string url = "";
				// GetValue returns null for a missing field, so ToString throws and the catch
				// reports the failure.
				string StrAccessToken = obj.GetValue("fmpagaccesstoken").ToString();
				string Imgstr = obj.GetValue("fmcompanyimgoriginal").ToString();
				// Only data-URI strings are uploaded; a value without "base64," is taken as an
				// existing address and sent unchanged.
				if (Imgstr.Contains("base64,"))
				{
					//上传图片
					Imgstr = Imgstr.Replace("data:image/jpeg;base64,", "");
					TalleRel.Model.Jsons.UploadImage.UploadImgResult result = TalleRel.Common.ServiceHelper.UploadImg("http://upload.example/", SystemPara.Siteid, Imgstr);
					bool state1 = result.success;
					if (!state1)
					{
						throw new Exception("图片上传失败！");
					}
					Imgstr = "http://downloadsource.example/" + result.imgurl;
				}
				// The token is a routing flag and is not sent; the image field is removed and
				// re-added so it holds the resolved address.
				obj.Remove("fmpagaccesstoken");
				obj.Remove("fmcompanyimgoriginal");
				obj.Add("fmcompanyimgoriginal", Convert.ToString(Imgstr));

				// A token of "0" saves the bind record; any other value goes to the page-access
				// endpoint.
				bool state = StrAccessToken == "0";
				if (state)
				{
					url = SystemPara.TMSurl + "/savebind?siteid=" + SystemPara.Siteid;
				}
				else
				{
					url = SystemPara.TMSurl + "/savepagaccess?siteid=" + SystemPara.Siteid;
				}
				string res = TalleRel.Common.HttpUtil.SendHttpPost(url, obj.ToString());
				if (res.Length == 0)
				{
					throw new Exception("服务器连接失败！");
				}
				else
				{
					j_para = JObject.Parse(res);
					if (Convert.ToBoolean(j_para["result"].ToString()))
					{
						flag = true;
					}
					else
					{
						msg = Convert.ToString(j_para["msg"]);
					}
				}
			}
			catch (Exception e)
			{
				msg = e.Message;
				TalleRel.Common.MyDebug.debug("保存绑定信息", e);
			}
			jo.Add("result", flag);
			jo.Add("msg", msg);
			return jo.ToString();
		}
		/// <summary>
		/// 删除绑定信息
		/// </summary>
		/// <param name="para"></param>
		/// <returns></returns>
		public static String DeleteBindInfo(string para)
		{
			bool flag = false;
			string msg = "";
			JObject jo = new JObject();
			// Built outside the try block; para is forwarded unchanged, with no site id added.
			string url = SystemPara.TMSurl + "/delbind";
			try
			{
				string jsonStr = HttpUtil.SendHttpPost(url, para);
				if (jsonStr.Length == 0)
				{
					throw new Exception("服务器连接失败！");
				}
				else
				{
					JObject jresult = JObject.Parse(jsonStr);
					flag = Convert.ToBoolean(jresult["result"].ToString());
					if (!flag)
					{
						msg = Convert.ToString(jresult["msg"]);
					}
				}
			}
			catch (Exception e)
			{
				msg = e.Message;
				TalleRel.Common.MyDebug.debug("删除绑定信息", e);
			}
			jo.Add("result", flag);
			jo.Add("msg", msg);
			return jo.ToString();
		}
		/// <summary>
		/// 获取GUID及二维码
		/// </summary>
		/// <param name="para"></param>
		/// <returns></returns>
		public static String GetGuidAndQRCode(string para)
		{
			JObject jo = new JObject();
			string msg = "";
			bool flag = false;
			try
			{
				JObject j_para = JObject.Parse(para);
				//1.生成GUID
				Guid guid = Guid.NewGuid();
				// The "N" format gives 32 hex digits with no hyphens.
				string strGuid = guid.ToString("N");
				// JObject.Add throws if para already has a guid property, and the catch then
				// reports that error.
				j_para.Add("guid", strGuid);
				//2.根据GUID生成二维码
				string QRCode = GetQRCode(j_para.ToString());
				// GetQRCode returns an empty string on every failure, so this check turns a silent
				// failure into an error message.
				if (QRCode.Length == 0)
				{
					throw new Exception("二维码生产失败！");
				}
				//3.返回二维码和GUID
				jo.Add("guid", strGuid);
				jo.Add("QRCode", QRCode);
				flag = true;
			}
			catch (Exception e)
			{
				msg = e.Message;
				TalleRel.Common.MyDebug.debug("获取GUID及二维码", e);
			}
			jo.Add("msg", msg);
			jo.Add("result", flag);
			return jo.ToString();
		}
		/// <summary>
		/// 根据Guid生成二维码图片
		/// </summary>
		/// <param name="o">传入参数JSON字符串</param>
		/// <returns>二维码图片的Base64数据，失败时为空</returns>
		static string GetQRCode(Object o)
		{
			string QRCodeUrl = "";
			Stream stream = null;
			try
			{
				JObject jo = JObject.Parse((string)o);
				string strGuid = jo["guid"].ToString();
				if (strGuid.Length <= 0)
				{
					return "";
				}
				// GetAccessToken swallows its own errors, so if the refresh fails the old or empty
				// token is still sent below.
				if (PublicData.Instance.StraccessToken == "" || DateTime.Now >= PublicData.Instance.EffecTiveTime)
				{
					GetAccessToken();
				}
				// Style "0" maps to size 500, "1" to 430, "2" to 280 and "3" to 1280; any other
				// style leaves size empty.
				string style = jo["qrcodestyle"].ToString();
				String size = "";
				if (style.Equals("0"))
				{
					size = "500";
				}
				else if (style.Equals("1"))
				{
					size = "430";
				}
				else if (style.Equals("2"))
				{
					size = "280";
				}
				else if (style.Equals("3"))
				{
					size = "1280";
				}
				JObject jo2 = new JObject();
				jo2.Add("accessToken", PublicData.Instance.StraccessToken);
				// The scan-login path with the guid is URL-encoded, so the guid stays in the query
				// string when it is passed along.
				jo2.Add("qrurl", HttpUtility.UrlEncode("/index.html#/page/account/scanLogin?guid=" + strGuid));
				jo2.Add("size", size);
				stream = TalleRel.Common.HttpUtil.PostMoths("http://qr.example/h5api/qr/getqr", jo2.ToString(Newtonsoft.Json.Formatting.None));
				if(stream == null)
				{
					return "";
				}
				// Re-encodes whatever image the service returns as JPEG, so the data-URI prefix
				// below matches the bytes.
				System.Drawing.Image image = new Bitmap(stream);
				System.IO.MemoryStream stream1 = new System.IO.MemoryStream();
				image.Save(stream1, System.Drawing.Imaging.ImageFormat.Jpeg);
				stream1.Position = 0;
				byte[] bytes = new byte[stream1.Length];
				stream1.Read(bytes, 0, (int)stream1.Length);
				String fileInBytes= "data:image/jpeg;base64," + Convert.ToBase64String(bytes);
				QRCodeUrl = fileInBytes;
				stream1.Close();
			}
			catch (Exception e)
			{
				TalleRel.Common.MyDebug.debug("获取GUID及二维码", e);
			}			
			return QRCodeUrl;
		}
		/// <summary>
		/// 获取AccessToken
		/// </summary>
		public static void GetAccessToken()
		{
			JObject jo_para = new JObject();
			try
			{
				string url = SystemPara.TMSurl + "/pagaccess";
				jo_para.Add("siteid", SystemPara.Siteid);
				string jsonStr = TalleRel.Common.HttpUtil.SendHttpPost(url, jo_para.ToString());
				if (jsonStr.Length == 0)
				{
					throw new Exception("服务器连接失败！");
				}
				else
				{
					JObject jresult = JObject.Parse(jsonStr);
					bool state = Convert.ToBoolean(jresult["result"].ToString());
					if (state)
					{
						// Written to the shared singleton, so later GetQRCode calls reuse this
						// token until effectiveTime passes.
						PublicData.Instance.StraccessToken = jresult["accessToken"].ToString();
						// Convert.ToDateTime parses with the current culture, so the server's date
						// format must match it.
						PublicData.Instance.EffecTiveTime = Convert.ToDateTime(jresult["effectiveTime"].ToString());
					}
					else
					{
						// On a false result the cached token and expiry are left as they were.
						TalleRel.Common.MyDebug.debug("获取AccessToken失败！" + jresult["msg"].ToString());
					}
				}
			}
			catch (Exception e)
			{
				TalleRel.Common.MyDebug.debug("获取AccessToken", e);
			}
		}

	}
}
