/*
 * Serves calls from an embedded page about visitor archives, return visits, voice playback and
 * company info. Each instance method reads a JSON payload from args[1], posts to a remote API and
 * returns a compact JSON string of the form {"action": "<Name>CallBack", "text": "<serialized
 * result>"}. A callback string is built even when the work fails. The two static Http methods wrap
 * an encoded "info" payload for the archives server and treat resultcode "0" as success. The
 * return-visit call also writes values from the server's reply into a local SQLite client table,
 * and the voice call saves a file under the startup folder and plays it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Web;
#pragma warning disable SYSLIB0014
namespace ObdaNor
{
    partial class FrmJSAPI_Info
    {
        /// <summary>
        /// Fetches one visitor's archive from the archives server and returns the decoded "info"
        /// text. It returns an empty string on an empty reply, a missing resultcode, a non-zero
        /// resultcode or any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string HttpGetVisitorArchives(object visitor_id)
        {
            string result = String.Empty;
            string errorMsg = string.Empty;
            try
            {
                JObject json = new JObject();
                json.Add("act", "get");
                JObject info = new JObject();
                info.Add("userid", PeldaRio.USERID);
                info.Add("sn", PeldaRio.SN);
                info.Add("siteid", PeldaRio.SITEID);
                info.Add("id", new JValue(visitor_id));
                info.Add("apptype", "6");
                // The info object is serialized compactly and passed through EncodeInfo("get"), so
                // the request carries "info" as an encoded string, not as a nested JSON object.
                json.Add("info", info.ToString(Formatting.None).EncodeInfo("get"));
                string getParameterJson = json.ToString(Formatting.None);
                var wechatUpdateOperatorUrl = PeldaRio.SwtArchivesServerurl + "api/swtapi.ashx";
                string res = HttpUtil.SendHttpPost(wechatUpdateOperatorUrl, getParameterJson);
                // Each failure branch only sets errorMsg, which is logged below, and result stays
                // empty.
                if (res.isNotNullOrEmpty())
                {
                    var joResult = (JObject)(JsonConvert.DeserializeObject(res));
                    if (joResult != null && joResult.ContainsKey("resultcode"))
                    {
                        if (joResult["resultcode"].ToString() == "0")
                        {
                            // The reply's info is decoded with the site id as its argument, which
                            // the encoding side does not use.
                            result = joResult["info"].ToString().DecodeInfo(PeldaRio.SITEID);
                        }
                        else
                        {
                            errorMsg = "resultcode";
                        }
                    }
                    else
                    {
                        errorMsg = "joResult is null";
                    }
                }
                else
                {
                    errorMsg = "http result is null";
                }

                if (errorMsg.isNotNullOrEmpty())
                    MyDebug.debug("HttpGetVisitorArchives:" + errorMsg);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers cannot tell a failure apart from
                // an empty archive.
                MyDebug.debug("HttpGetVisitorArchives:", ex);

            }

            return result;

        }
        
        /// <summary>
        /// Updates a visitor archive from the page. If the first attempt returns false, the call is
        /// tried once more.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UpdateVisitorArchives(List<string> args)
        {
            JObject json = new JObject();     
            JObject jsonchild = new JObject();
            bool isSuccess = false;
            string error = string.Empty;
            try
            {
                UpdateVisitorArchivesRequest vrequest = new UpdateVisitorArchivesRequest();
                // Only args[1] is read, and it must be a JSON object whose fields map onto
                // UpdateVisitorArchivesRequest. A short list or bad JSON lands in the catch and
                // reports success false.
                JObject jo = JObject.Parse(args[1]);
                UpdateVisitorArchivesRequest j = JsonConvert.DeserializeObject<UpdateVisitorArchivesRequest>(jo.ToString());
                bool issussess = HttpUpdateVisitorArchives(j);
                if (!issussess)
                    issussess = HttpUpdateVisitorArchives(j);
                isSuccess = issussess;
            }
            catch (Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_SetInFoByCid" + ex.ToString());
            }
            // The callback is built after the try block, so the page gets {"success":false} on any
            // exception.
            jsonchild.Add("success", isSuccess);
            json.Add("action", "UpdateVisitorArchivesCallBack");
            json.Add("text", jsonchild.ToString(Formatting.None));
            return json.ToString(Formatting.None);
        }

        /// <summary>
        /// Posts the fields of an UpdateVisitorArchivesRequest as an encoded "update" action and
        /// returns true only when the server's resultcode is "0".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HttpUpdateVisitorArchives(object getModel)
        {
            //0代表成功，非0代表失败
            bool result = false;
            string errorMsg = string.Empty;
            try
            {
                JObject json = new JObject();
                JObject info = new JObject();
                json.Add("act", "update");
                // If getModel is not an UpdateVisitorArchivesRequest, the cast throws, the catch
                // logs it and the method returns false.
                UpdateVisitorArchivesRequest model = (UpdateVisitorArchivesRequest)getModel;
                info.Add("apptype", "6");
                info.Add("userid", PeldaRio.USERID);
                info.Add("sn", PeldaRio.SN);
                info.Add("siteid", PeldaRio.SITEID);
                info.Add("id", model.id);
                info.Add("name", model.name);
                info.Add("mobile", model.mobile);
                info.Add("wxcode", model.wxcode);
                info.Add("guishuoperator", model.guishuoperator);
                info.Add("remark", model.remark);
                info.Add("qq", model.qq);
                info.Add("email", model.email);
                info.Add("tags", model.tags);
                info.Add("age", model.age);
                info.Add("adress", model.adress);
                info.Add("sex", model.sex);
                info.Add("visitortype", model.visitortype);
                // The updating operator is always the current user id, whatever the model holds.
                info.Add("updateoperator", PeldaRio.USERID);
                json.Add("info", info.ToString(Formatting.None).EncodeInfo("update"));
                string getParameterJson = json.ToString(Formatting.None);
                var wechatUpdateOperatorUrl = PeldaRio.SwtArchivesServerurl + "api/swtapi.ashx";
                string res = HttpUtil.SendHttpPost(wechatUpdateOperatorUrl, getParameterJson);
                if (res.isNotNullOrEmpty())
                {
                    var joResult = (JObject)(JsonConvert.DeserializeObject(res));
                    if (joResult != null && joResult.ContainsKey("resultcode"))
                    {
                        // resultcode is compared as text, so only an exact "0" counts as success.
                        if (joResult["resultcode"].ToString() == "0")
                        {
                            result = true;
                        }
                        else
                        {
                            errorMsg = "resultcode";
                        }
                    }
                    else
                    {
                        errorMsg = "joResult is null";
                    }
                }
                else
                {
                    errorMsg = "http result is null";
                }

                if (errorMsg.isNotNullOrEmpty())
                    MyDebug.debug("HttpGetVisitorArchives:" + errorMsg);
            }
            catch (Exception ex)
            {

                errorMsg = ex.ExceptionToString();
                MyDebug.debug("HttpUpdateVisitorArchives:", ex);

            }

            return result;
        }


        /// <summary>
        /// Records a return visit through the applet service, then copies the server's updated
        /// mark1 and huifangcount into the local tb_clients row for the same cid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string AddReturnVisitSyn(List<string> args)
        {
            JObject json = new JObject();
            JObject result = new JObject();
            string message = string.Empty;
            string huifang = string.Empty;
            try
            {
                JObject jo = JObject.Parse(args[1]);
                string returnTitle = jo["title"].ToString();
                string returnContent = jo["content"].ToString();
                string cid = jo["cid"].ToString();
                string returnbeizhu = jo["mark1"].ToString();
                // huifangcount must parse as an integer, or the outer catch handles it.
                int returnCount = Convert.ToInt32(jo["huifangcount"].ToString()) + 1;
                // Ticks are 100-nanosecond intervals since 0001-01-01 in local time, so the value
                // is a 19-digit number that grows with each call.
                string maxticks = System.DateTime.Now.Ticks.ToString();

                JObject param = new JObject();
                param.Add("siteid", PeldaRio.SITEID);
                param.Add("title", returnTitle);
                param.Add("content", returnContent);
                param.Add("cid", cid);
                param.Add("maxticks", maxticks);
                param.Add("username", PeldaRio.USERID);
                string url = "https://applet.example/api/AppletService.ashx?action=pushservice";
                string resultStr = HttpUtil.SendHttpPost(url, param.ToString());
                if (resultStr.Length == 0)
                {
                    message = "添加回访超时";
                }

                result = JObject.Parse(resultStr);
                // The reply's "success" field decides the branch, and a missing field converts to
                // false.
                if (System.Convert.ToBoolean(result["success"]))
                {
                    try
                    {
                       huifang= result["huifangon"].ToString();   
                        // The client table is a SQLite file under the site's BDTiny data folder.
                        string dataFile = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                        SQLiteConnection sqlConnection = new SQLiteConnection("data source=" + dataFile);
                        sqlConnection.Open();
                        SQLiteCommand command = new SQLiteCommand(sqlConnection);
                        // The new values come from the server's reply, not from the request, so
                        // the local row mirrors what the server stored.
                        command.CommandText = "update tb_clients set mark1=@mark1,huifangcount=@huifangcount where cid=@cid";
                        command.Parameters.AddWithValue("@mark1", result["mark1"].ToString());
                        command.Parameters.AddWithValue("@huifangcount", result["huifangcount"].ToString());
                        command.Parameters.AddWithValue("@cid", cid);
                        int num = command.ExecuteNonQuery();
                        // Zero updated rows means no local client has this cid. This is only
                        // logged and does not change the message returned to the page.
                        if (num <= 0)
                        {
                            MyDebug.debug("更新tb_clients表mark1字段失败（function：AddReturnVisit）");
                        }
                        sqlConnection.Close();
                    }
                    catch (Exception ex)
                    {
                        MyDebug.debug("更新本地tb_clients表异常（function：AddReturnVisit）：" + ex);
                    }
                    // On success the message is still taken from the reply's "error" field, so the
                    // server can send a note back to the page.
                    message= result["error"].ToString();
                }
                else
                {
                    message = "回访失败：" + result["error"].ToString();
                    MyDebug.debug("回访失败：" + result["error"].ToString());
                }
            }
            catch (Exception ex)
            {

                MyDebug.debug("FrmJSAPI_Info_AddReturnVisitSyn" + ex.ToString());
            }
            // huifang is set only after a successful reply. On other paths it stays empty.
            result.Add("huifang", huifang);
            result.Add("message", message);
            json.Add("action", "AddReturnVisitSynCallBack");
            json.Add("text", result.ToString(Formatting.None));
            return json.ToString(Formatting.None);
        }

        /// <summary>
        /// Downloads a voice file named by a URL-encoded address in args[1], stores it in a
        /// per-user Audio folder and plays it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string DownLoadVoiceSyn(List<string> args)
        {
            JObject json = new JObject();
            JObject result = new JObject();
            string message = string.Empty;
            try
            {
                // Backslashes are turned into forward slashes so the file-name split below works
                // for either separator.
                string mediaObjecturl = System.Web.HttpUtility.UrlDecode(args[1].ToString()).Replace("\\","/");
               
                // This takes the text after the last slash. For "a/b/c.wav", LastIndexOf gives 3,
                // so Substring(4, 9 - 4) yields "c.wav". With no slash, the whole string is used.
                string FileName = mediaObjecturl.Substring(mediaObjecturl.LastIndexOf("/") + 1, mediaObjecturl.Length - (mediaObjecturl.LastIndexOf("/") + 1));
                
                string path = Application.StartupPath + "\\Audio\\" + PeldaRio.USERID;
                string Filepath = path + "\\" + FileName;
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                HttpDownloadFile(mediaObjecturl, Filepath);

                System.Media.SoundPlayer simpleSound = new System.Media.SoundPlayer();
                simpleSound.SoundLocation = Filepath;
                // PlaySync blocks this thread until playback ends, so the callback is returned
                // only after the sound finishes.
                simpleSound.PlaySync();

                result.Add("success", true);
            }
            catch (Exception ex)
            {
                // On failure the "success" key is never added, so the page sees only "message".
                MyDebug.debug("FrmJSAPI_Info_DownLoadVoiceSyn" + ex.ToString());
            }
            result.Add("message", message);
            json.Add("action", "DownLoadVoiceSynCallBack");
            json.Add("text", result.ToString(Formatting.None));
            return json.ToString(Formatting.None);
        }

        /// <summary>
        /// Collects the user's personal card and a fixed set of enterprise card parameters from two
        /// separate posts and returns both with a combined success flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCompanyInfo(List<string> args)
        {
            JObject json = new JObject();
            bool success = false;
            bool personalsuccess = false;
            bool commonsuccess = false;
            JObject result = new JObject();
            try
            {
                //1、获取基础资料
                JObject p = new JObject();
                p.Add("siteid", PeldaRio.SITEID);
                p.Add("userid", PeldaRio.USERID);
                String url = "https://applet.example/api/MnSettings.ashx?action=getcard";
                string personalresultStr = HttpUtil.SendHttpPost(url, p.ToString());
                JObject personalResult = new JObject();
                // An empty reply leaves personalResult as an empty object with its flag false. A
                // non-JSON reply throws into the catch.
                if (personalresultStr != "")
                {
                    personalResult = JObject.Parse(personalresultStr);
                    personalsuccess = true;
                }

                //2、企业名片
                string[] parakeys = new[] {
                    "applettopinfo",
                    "banner",
                    "companyprofile",
                    "addinwechat",
                    "telplay",
                    "getinformation",
                    "title",
                    "keywords",
                    "description",
                    "releasedate",
                    "articletitle",
                    "image",
                    "keyword",
                    "addinwechattips",
                    "floatinfo",
                    "locationkeyword",
                    "isshowlocation"
                };
                // The 17 keys above are sent as the keys array, along with the site id, in a
                // single getpara request.
                ModParameter pgetpara = new ModParameter();
                pgetpara.keys = parakeys;
                pgetpara.siteid = PeldaRio.SITEID;
                string postjson = JsonConvert.SerializeObject(pgetpara);
                String geturl = "https://applet.example/api/MnSettings.ashx?action=getpara";
                string commonresultStr = HttpUtil.SendHttpPost(geturl, postjson);
                JObject commonResult = new JObject();
                if (commonresultStr != "")
                {
                    commonResult = JObject.Parse(commonresultStr);
                    commonsuccess = true;
                }

                // success is true only when both replies were non-empty.
                if (personalsuccess & commonsuccess)
                    success = true;

                result.Add("personal", personalResult);
                result.Add("enterprise", commonResult);
                result.Add("success", success);
            }
            catch (Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_GetCompanyInfo" + ex.ToString());
            }
            // If an exception occurs before the results are added, the text is just "{}".
            json.Add("action", "GetCompanyInfoCallBack");
            json.Add("text", result.ToString(Formatting.None));
            return json.ToString(Formatting.None);
        }
    }
}
