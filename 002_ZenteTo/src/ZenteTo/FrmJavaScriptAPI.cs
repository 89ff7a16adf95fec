/*
 * Connects page script calls to a remote Weibo binding service. Each public method first checks
 * that initialisation has finished, then builds a JSON request, gzip-compresses it into a
 * "content" post key on the shared http client and posts it. It then gunzips the reply. Results
 * come back as {"status":"success","data":...}: the outer status reads "success" even on failure,
 * and data holds either the raw service reply or a one-line JSON string with the real status and
 * msg. GetWeiboList also refreshes PublicData.ConfigWeibo from its reply through
 * UpdateConfigWeibo, and each method catches exceptions and logs them through Loger.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using ZenteTo.Common;
using Newtonsoft.Json.Converters;
using System.Threading;
using System.Data;
using WeiBoHelper;
using ZenteTo.NewCommon;

namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// 获取微博绑定状态
        /// </summary>
        /// <returns></returns>
        public JObject GetWeiboList()
        {
            JObject jor = new JObject();
			try
			{
				// Until initialisation completes no request is sent, and the not-ready message
				// still comes back under an outer "success".
				if (!(PublicData.Initcomplete))
				{
					JObject ret = new JObject();
					ret["status"] = "fail";
					ret["msg"] = "程序未初始化完成！";
					jor["status"] = "success";
					// Removing CRLF turns the indented JObject text into one line, so the caller
					// gets a flat string; the indentation spaces inside it stay.
					jor["data"] = ret.ToString().Replace("\r\n", "");
					return jor;
				}
				JObject dict = new JObject();
				dict["LrID"] = PublicData.LrID;
                // The shared http client is set up again on every call: post mode 0, no
                // keep-alive, timeout 90. The gzip-compressed JSON is then added as UTF-8 bytes
                // under "content", so these settings and keys must come before GetUrl.
                http.PostMode = 0;
                http.KeepAlive = false;
                http.Timeout = 90;
                http.AddPostKey("clear", "");
                http.AddPostKey("content", Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(dict.ToString())));
                // The bind-info address is the two PublicData values joined together, and the
                // reply is gunzipped before it is checked for emptiness.
                string json = (string)http.GetUrl(PublicData.WeiboBindInfoURL + PublicData.MainServiceDomin);
                json = GzipHelper.GZipDecompressString(json);
                if (!string.IsNullOrEmpty(json))
                {
                    // The local list is refreshed before the reply is returned, so code that reads
                    // PublicData.ConfigWeibo afterwards sees this reply's entries.
                    UpdateConfigWeibo(json);
                    jor["status"] = "success";
                    jor["data"] = json;
                }
                else
                {
                    JObject temp = new JObject();
                    temp["status"] = "fail";
                    temp["msg"] = "绑定程序返回值为空";
                    jor["status"] = "success";
                    jor["data"] = temp.ToString().Replace("\r\n", "");
                }
			return jor;
			}
			catch (Exception ex)
			{
				JObject jer = new JObject();
				jer["status"] = "fail";
				jer["msg"] = "绑定失败！";
                // The indexer is used here so that keys already present in jor are overwritten
                // instead of throwing, as Add would on a duplicate.
                jor["status"] = "success";
                jor["data"] = jer.ToString().Replace("\r\n", "");
                Loger.ErrLog("微博配置文件更新", ex.ToString());
                return jor;
			}
        }

        /// <summary>
        /// 更新本地微博配置
        /// </summary>
        /// <param name="ret"></param>
        private void UpdateConfigWeibo(string ret)
        {
            try
            {
                // The cast throws if the reply is not a JSON object, and a missing status key
                // throws on ToString. Both cases end in the catch before Clear, so ConfigWeibo
                // stays as it was.
                JObject jo = (JObject)JsonConvert.DeserializeObject(ret);

                if (jo["status"].ToString() == "success")
                {
                    // After Clear, a non-object element in data makes the foreach cast throw,
                    // which leaves the list holding only the entries added up to that point.
                    PublicData.ConfigWeibo.Clear();
                    foreach (JObject jall in jo["data"])
                    {
                        PublicData.ConfigWeibo.Add(jall);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.ErrLog("解析微博配置", ex.ToString());
            }
        }

        /// <summary>
        /// 解绑微博账户——此方法有返回值
        /// </summary>
        /// <param name="args">参数列表，[1]为绑定数据，以Json字符串格式传递</param>
        /// <returns>Json对象，如{"status":"success","data":"..."}</returns>
         public JObject UnbindWeibo(List<string> args)
        {
            JObject jos= new JObject();
            try
            {

				if (!(PublicData.Initcomplete))
				{
					JObject ret = new JObject();
					ret["status"] = "fail";
					ret["msg"] = "程序未初始化完成！";
					jos.Add("status", "success");
					jos.Add("data", ret.ToString().Replace("\r\n", ""));
					return jos;
				}
				 
					// args[1] must be a JSON object string; if there are fewer than two args or
					// the JSON is invalid, the code goes to the catch and returns the 解绑失败
					// message.
					JObject data = JObject.Parse(args[1]);
				// A missing userId key makes the indexer return null and throw, so only a userId
				// that is present but blank reaches the 参数错误 branch.
				if (!String.IsNullOrEmpty(data["userId"].ToString().Trim()))
				{ 
                    JObject ja = new JObject();
                    ja["LrID"] = PublicData.LrID;
                    // Besides the account fields the request carries a fixed key field, and userId
                    // is repeated inside a nested data object.
                    ja["key"] = "uajdkw3#3!*#";
                    ja["weiboName"] = data["username"];
                    ja["userID"] = data["userId"];
                    ja["type"] = data["type"];
                    JObject ja1 = new JObject();
                    ja1["userId"] = data["userId"];
                    ja["data"] = ja1;
                    http.PostMode = 0;
                    http.KeepAlive = false;
                    http.Timeout = 90;
                    http.AddPostKey("clear", "");
                    http.AddPostKey("content", Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(ja.ToString())));
					// lrprefix fills the {0} slot of WeiboConfigURL, so each account's prefix
					// selects the target address; if lrprefix is missing, the call throws before
					// any request is sent.
					string s =		http.GetUrl(string.Format(PublicData.WeiboConfigURL, data["lrprefix"].ToString()));
                    s = GzipHelper.GZipDecompressString(s);
                    if (!String.IsNullOrEmpty(s))
					{
						// The service reply is passed through unchanged, without the CRLF removal
						// applied to locally built messages.
						jos.Add("status", "success");
						jos.Add("data", s);
					}
					else
					{
						JObject jpp = new JObject();
						jpp["status"] = "fail";
						jpp["msg"] = "绑定程序返回值为空";
						jos.Add("status", "success");
						jos.Add("data", jpp.ToString().Replace("\r\n", ""));
					}
				}
				else
				{
					JObject jqq = new JObject();
					jqq["status"] = "fail";
					jqq["msg"] = "参数错误！";
					jos.Add("status", "success");
					jos.Add("data", jqq.ToString().Replace("\r\n", ""));
				}
					  
            }
            catch (Exception ex)
            {
                JObject jqq = new JObject();
                jqq["status"] = "fail";
                jqq["msg"] = "解绑失败！";
                jos["status"] = "success";
                jos["data"] = jqq.ToString().Replace("\r\n", "");
                // Only the exception message is logged here, while GetWeiboList logs the full
                // exception text.
                Loger.ErrLog("解除绑定微博", ex.Message);

            }
            return jos;
        }

         /// <summary>
         /// 绑定微博——此方法有返回值
         /// </summary>
         /// <param name="args">参数列表，[1]为绑定数据，以Json字符串格式传递</param>
         /// <returns>Json对象，如{"status":"success","data":"..."}</returns>
        public JObject BindWeibo(List<string> args)
        {
            JObject jos = new JObject();
            try
            {

                if (!(PublicData.Initcomplete))
                {
                    JObject ret = new JObject();
                    ret["status"] = "fail";
                    ret["msg"] = "程序未初始化完成！";
                    jos.Add("status", "success");
                    jos.Add("data", ret.ToString().Replace("\r\n", ""));
                    return jos;
                }
                // Unlike UnbindWeibo, no check on userId is made before the request is built.
                JObject data = JObject.Parse(args[1]);
                
                    JObject ja = new JObject();
                    ja["LrID"] = PublicData.LrID;
                    ja["key"] = "uajdkw3#3!*#";
                    ja["weiboName"] = data["username"];
                    ja["userID"] = data["userId"];
                    ja["type"] = data["type"];
                    JObject ja1 = new JObject();
                    ja1["userId"] = data["userId"];
                    // The token, expiry and time fields in the nested data object are what set
                    // this request apart from the unbind request, which otherwise has the same
                    // shape and goes to the same address.
                    ja1["access_token"] = data["access_token"];
                    ja1["expires_in"] = data["expires_in"];
                    ja1["time"] = data["time"];
                    ja["data"] = ja1;

                    http.PostMode = 0;
                    http.KeepAlive = false;
                    http.Timeout = 90;
                    http.AddPostKey("clear", "");
                    http.AddPostKey("content", Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(ja.ToString())));
                    // The address comes from lrprefix in the same way as in UnbindWeibo, and an
                    // empty decompressed reply is turned into the 绑定程序返回值为空 message below.
                    string s = http.GetUrl(string.Format(PublicData.WeiboConfigURL, data["lrprefix"].ToString()));
                    s = GzipHelper.GZipDecompressString(s);
                    if (!String.IsNullOrEmpty(s))
                    {
                        jos.Add("status", "success");
                        jos.Add("data", s);
                    }
                    else
                    {
                        JObject jpp = new JObject();
                        jpp["status"] = "fail";
                        jpp["msg"] = "绑定程序返回值为空";
                        jos.Add("status", "success");
                        jos.Add("data", jpp.ToString().Replace("\r\n", ""));
                    }

            }
            catch (Exception ex)
            {
                JObject jqq = new JObject();
                jqq["status"] = "fail";
                jqq["msg"] = "绑定失败！";
                jos["status"] = "success";
                jos["data"] = jqq.ToString().Replace("\r\n", "");
                Loger.ErrLog("绑定微博", ex.Message);

            }
            return jos;
        }
    }
}
