/*
 * Asks a remote licence service whether this site may use the robot feature, and returns the
 * answer as a JSON string. The request carries the upper-cased site id plus an app id encoded with
 * TorvoNo.EnString. The reply is read as a success flag and a "msg" array of licence entries. The
 * method always returns an object with "success", "isAble" and "msg", and it logs exceptions
 * instead of throwing them.
 */
using System;
using System.Text;
using TalleRel.Common;
using TalleRel.Common.Dao;

using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;






namespace TalleRel.Dal
{
    public class DaoRobot
    {

        /// <summary>
        /// 远程授权
        /// </summary>
        /// <returns></returns>
        public static string GetRobotAuth() {

            // Built at the end from the three values below, which keep their defaults (false,
            // false, empty) when an exception cuts the work short.
            JObject jObject = new JObject();
            bool isAble=false;
            string strMsg = "";
            bool isSuccess = false;

            try
            {

                
                string siteid = SystemPara.Siteid.ToUpper();
                string url = ConstApi.LR_TOOLS_URL + "/trialPromoteRobot.php";
                
                JObject params1 = new JObject();
                params1.Add("siteID", siteid);

                JObject authInfo = new JObject();
                authInfo.Add("appId", "YOUR_APP_ID");

                // The app id object is serialised without indentation and passed through
                // TorvoNo.EnString with the site id and a key; the result travels as the "params"
                // field beside the plain site id.
                params1.Add("params", TorvoNo.EnString(authInfo.ToString(Newtonsoft.Json.Formatting.None), siteid, "YOUR_AES_KEY", false));

                //请求远程授权服务器
                string json = "";

                HttpWebRequest req = null;
                HttpWebResponse rsp = null;

                bool result = false;
                try
                {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/json";
                    byte[] data = Encoding.UTF8.GetBytes(params1.ToString(Newtonsoft.Json.Formatting.None));
                    req.ContentLength = data.Length;
                    // Timeout is in milliseconds, so the call waits up to ten seconds.
                    req.Timeout = 10000;

                    if (!result)
                    {
                        // A null Proxy sends the request directly rather than through the default
                        // system proxy.
                        req.Proxy = null;
                    }

                    Stream stream = req.GetRequestStream();
                    stream.Write(data, 0, data.Length);
                    stream.Close();

                    rsp = (HttpWebResponse)req.GetResponse();
                    StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8);
                    json = reader.ReadToEnd(); reader.Close();
                }
                catch
                {
                }
                finally
                {
                    // Runs whether or not the request succeeded, releasing the request and
                    // response.
                    if (req != null)
                    {
                        req.Abort();
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                    }
                }

                if (json.Length > 0)
                {
                    JObject jo = JObject.Parse(json);
                    
                    // The reply must contain "success" as text that bool.Parse accepts; otherwise
                    // the outer catch logs and the defaults are returned.
                    if (bool.Parse(jo["success"].ToString()))
                    {
                        strMsg = jo["msg"].ToString();

                        // "msg" holds a JSON array encoded as a string, so it is parsed a second
                        // time.
                        JArray ja = JArray.Parse(strMsg);
                        try
                        {
                            if (ja.Count > 0)
                            {
                                for (int i = 0; i < ja.Count; i++)
                                {
                                    // An entry grants access when both id fields match and its
                                    // endTime, with slashes turned into hyphens for
                                    // DateTime.Parse, is later than now. Once set, isAble stays
                                    // true, and a later entry that does not match only replaces
                                    // strMsg.
                                    if (ja[i]["appId"].ToString() == "YOUR_APP_ID"
                                        && ja[i]["appID"].ToString() == "YOUR_APP_ID_EXT"
                                        && DateTime.Now < DateTime.Parse(ja[i]["endTime"].ToString().Replace("/", "-")))
                                    {
                                        isAble = true;
                                    }
                                    else
                                    {
                                        strMsg = "MSG_TINY_1136";
                                    }
                                }
                            }
                            else
                            {
                                strMsg = "MSG_TINY_1136";
                            }
                        }
                        catch (Exception ex)
                        {
                            MyDebug.debug("解析远程授权错误:" + ex.ToString());
                        }

                        // Set whenever the server reported success, even if reading the entries
                        // threw.
                        isSuccess = true;
                    }
                }
                else {
                    // An empty json means no usable response arrived.
                    strMsg = "MSG_TINY_1135";
                }


                

            }
            catch(Exception ex)
            {
                MyDebug.debug("**Request_Robot_Auth_Msg :" + ex.ToString());
            }






            jObject.Add("success", isSuccess);

            jObject.Add("isAble", isAble);

            jObject.Add("msg", strMsg);

            return jObject.ToString();



        }

    }
}
