/*
 * Sends page-title settings and user-account requests to remote HTTP endpoints and reports each
 * outcome as a JObject. SavePageTitle writes key/value pairs into a stream and posts it through
 * HttpHandler. GetLkb, GetUser, AddUser and DeleteUser post JSON through SendWebRequest and parse
 * a JSON reply. The methods share no state with each other except the static values read from
 * PeldaRio and SystemPara, such as serial number, site id and server addresses. Every method
 * catches exceptions, logs them via LogInfo and still returns its result object.
 */
using System;
using System.Linq;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        /// <summary>
        /// 保存页眉页脚
        /// </summary>
        /// <param name="settings">信息,格式 key|value#key|value </param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject SavePageTitle(string settings)
        {
            // Result codes are 0 when the server answers exactly "save ok", 3 when HttpHandler
            // reports an error, 4 for any other reply and 5 when an exception is caught.
            JObject jResult = new JObject();
            // The writer and its stream are created outside the try block so the finally block can
            // close them on every path, including the early return.
            MemoryStream dataInput = new MemoryStream();
            StreamWriter writer = new StreamWriter(dataInput);
            try
            {
                HttpHandler hh = new HttpHandler();
                hh.RequestType = 2;
                hh.IsWebLoads = true;
                hh.SetItem("sn", PeldaRio.SN);
                string sSiteID = string.Empty;
                // Only the first three characters of the site id go into the query string. A site
                // id shorter than three characters makes Substring throw, which ends as code 5.
                if (!PeldaRio.SITEID.Equals(""))
                {
                    sSiteID = PeldaRio.SITEID.ToString().Substring(0, 3);
                }
                // Example: "a|1#b|2#" splits into "a|1", "b|2" and a trailing empty entry. The
                // empty entry is skipped, and the stream receives "a 1b 2": a space separates key
                // and value, with nothing between pairs. An entry without '|' throws on index 1
                // and yields code 5.
                string[] Params = settings.Split('#');
                char c = ' ';
                foreach (string param in Params)
                {
                    if (string.IsNullOrEmpty(param))
                    {
                        continue;
                    }
                    writer.Write(string.Concat(param.Split('|')[0], c, param.Split('|')[1]));
                }
                // Flush pushes the writer's buffered text into dataInput; without it the copy
                // below could be empty or partial.
                writer.Flush();
                MemoryStream b = new MemoryStream();
                // WriteTo copies the whole buffer regardless of the stream position, so b holds
                // exactly the written text.
                dataInput.WriteTo(b);
                hh.SetItem("pagetitle", b);
                hh.Path = PeldaRio.SWT_SERVER_HOST + "oc/" + "PageTitle.aspx" + "?" + "siteid=" + sSiteID + "&act=save";
                if (hh.IsError())
                {
                    LogInfo.RWInfo("SettingsManage-SavePageTitle:ErrorMsg=" + hh.ErrInfo());
                    jResult["code"] = 3;
                    jResult["msg"] = "httperr";
                }
                else
                {
                    string str = (string)hh.Html("r");
                    if (str.CompareTo("save ok") == 0)
                    {
                        jResult["code"] = 0;
                        jResult["msg"] = "ok";
                    }
                    else
                    {
                        jResult["code"] = 4;
                        jResult["msg"] = "nodata";
                        LogInfo.RWInfo("SettingsManage-SavePageTitle:r=" + str);
                        // Returning here still runs the finally block that closes the writer and
                        // stream.
                        return jResult;
                    }
                }
            }
            catch (Exception ex)
            {
                jResult["code"] = 5;
                LogInfo.RWInfo("SettingsManage-SavePageTitle:" + ex.ToString());
            }
            finally
            {
                writer.Close();
                dataInput.Close();
            }
            return jResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject GetLkb(string settings)
        {
            // Result codes are 0 with the decoded settings object, 9 when the server reports
            // success false, and 6 when any step throws.
            JObject jResult = new JObject();
            // Declared outside the try block so the catch block can log the raw reply that failed
            // to parse.
            string result_str = "";
            try
            {
                string siteid = PeldaRio.SITEID;
                //发送数据
                JObject getLkbObj = new JObject();
                getLkbObj["siteid"] = siteid;
                string posturl = SystemPara.LRQA_URL + "api/Client.ashx?action=isopen";
                result_str = C1Zip.Compress.SendMessage.SendWebRequest(posturl, getLkbObj.ToString(Formatting.None), false);
                JObject jd = (JObject)JsonConvert.DeserializeObject(result_str);
                // The cast throws if "success" is missing or not boolean, which is reported as
                // code 6.
                bool bll = (bool)jd["success"];

                if (bll)
                {
                    string result_str2 = jd["info"].ToString();
                    // The "info" text is decoded with TorvoNo.DeString keyed by the full site id
                    // and OldSwtKey, then parsed as a JSON object and returned under "settings".
                    JObject sets = (JObject)JsonConvert.DeserializeObject(TorvoNo.DeString(result_str2, siteid, EnumTorvoNoKey.OldSwtKey));
                    jResult["settings"] = sets;
                    jResult["code"] = 0;
                }
                else
                {
                    jResult["code"] = 9;
                    return jResult;
                }
            }
            catch (System.Exception ex)
            {
                jResult["code"] = 6;
                LogInfo.RWInfo("SettingsManage-GetLKBAuthData:" + ex.ToString());
                LogInfo.RWInfo("SettingsManage-ExceptionValue:" + result_str);
                return jResult;
            }

            return jResult;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject GetUser()
        {
            // msg and flag live outside the try block so the catch block reports whatever was set
            // before the failure, with success false.
            string msg = "";
            bool flag = false;
            JObject outresult = new JObject();
            try
            {
                JObject json1 = new JObject();
                json1["act"] = "getuser";
                string json = json1.ToString(Formatting.None);
                string posturl = PeldaRio.SWT_INTERNAL_SERVER;
                string result = C1Zip.Compress.SendMessage.SendWebRequest(posturl, json, false);
                // An empty reply only sets the message; parsing then fails, so the catch block
                // returns this message with success false.
                if (result.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                // resultcode is compared as text, so both a numeric 0 and the string "0" count as
                // success.
                if (jResult["resultcode"].ToString().Equals("0") == true)
                {
                    string info = jResult["info"].ToString();
                    // The decoded user list is returned as a plain string, not parsed into JSON.
                    string userlist = TorvoNo.DeString(info, "getuser", EnumTorvoNoKey.NewSwtKey);
                    flag = true;
                    outresult["userlist"] = userlist;
                }
                else
                {
                    LogInfo.RWInfo("SettingsManage-GetUser:r=" + jResult["resultcode"].ToString());
                }
                outresult["success"] = flag;
                outresult["msg"] = msg;

            }
            catch (Exception e)
            {
                outresult["msg"] = msg;
                outresult["success"] = flag;
                LogInfo.RWInfo("SettingsManage-GetUser:" + e.ToString());
            }
            return outresult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject AddUser(string phone,string pwd,string uname)
        {
            string msg = "";
            bool flag = false;
            JObject outresult = new JObject();
            try
            {
                JObject json1 = new JObject();
                json1["act"] = "adduser";
                JObject jinfo = new JObject();
                // The administrator identity comes from PeldaRio's account values, not from the
                // arguments.
                jinfo["adminphone"] = PeldaRio.ACCOUNTUSERID;
                jinfo["sn"] = PeldaRio.ACCOUNTSN;
                jinfo["phone"] = phone;
                // Only the SHA1 result of the password is sent, and the whole info object is
                // encoded with EnString keyed by the action name "adduser".
                jinfo["pwd"] = LrComm.GetSHA1(pwd);
                jinfo["uname"] = uname;
                json1["info"] = TorvoNo.EnString(jinfo.ToString(Formatting.None),"adduser",EnumTorvoNoKey.NewSwtKey);
                string json = json1.ToString(Formatting.None);

                string posturl = PeldaRio.SWT_INTERNAL_SERVER;
                string result = C1Zip.Compress.SendMessage.SendWebRequest(posturl, json, false);
                if (result.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                // Success depends only on resultcode being "0"; other codes are logged and return
                // success false with an empty message.
                if (jResult["resultcode"].ToString().Equals("0") == true)
                {
                    flag = true;
                }
                else
                {
                    LogInfo.RWInfo("SettingsManage-AddUser:r=" + jResult["resultcode"].ToString());
                }
                outresult["success"] = flag;
                outresult["msg"] = msg;

            }
            catch (Exception e)
            {
                outresult["success"] = flag;
                outresult["msg"] = msg;

                LogInfo.RWInfo("SettingsManage-AddUser:" + e.ToString());
            }
            return outresult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject DeleteUser(string phone)
        {
            string msg = "";
            bool flag = false;
            JObject outresult = new JObject();
            try
            {
                JObject json1 = new JObject();
                json1["act"] = "deleteuser";
                JObject jinfo = new JObject();
                jinfo["adminphone"] = PeldaRio.ACCOUNTUSERID;
                jinfo["sn"] = PeldaRio.ACCOUNTSN;
                jinfo["phone"] = phone;
                // Uses the same encoding pattern as AddUser but keyed by "deleteuser", so the key
                // must match the action the server expects.
                json1["info"] = TorvoNo.EnString(jinfo.ToString(Formatting.None), "deleteuser", EnumTorvoNoKey.NewSwtKey);
                string json = json1.ToString(Formatting.None);
                string posturl = PeldaRio.SWT_INTERNAL_SERVER;
                string result = C1Zip.Compress.SendMessage.SendWebRequest(posturl, json, false);
                if (result.Length == 0)
                {
                    msg = "网络异常，无法连接登录服务器！";
                }
                JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                // As in AddUser, a non-zero resultcode is logged and reported as success false.
                if (jResult["resultcode"].ToString().Equals("0") == true)
                {
                    flag = true;
                }
                else
                {
                    LogInfo.RWInfo("SettingsManage-DeleteUser:r=" + jResult["resultcode"].ToString());
                }
                outresult["success"] = flag;
                outresult["msg"] = msg;

            }
            catch (Exception e)
            {
                outresult["success"] = flag;
                outresult["msg"] = msg;
                LogInfo.RWInfo("SettingsManage-DeleteUser:" + e.ToString());
            }
            return outresult;
        }
    }
}
