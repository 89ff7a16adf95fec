/*
 * Asks a remote authorization service whether the current site is authorized, and returns the
 * answer as a JSON string with success, auth and content fields. The upper-cased site id and a
 * getAuth request body, passed through TorvoNo.EnString, are POSTed as JSON with a 10-second
 * timeout. Each record in the reply's content array is then checked. Exceptions are logged through
 * MyDebug rather than thrown, so callers get a JSON string even on failure.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using TalleRel.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;

namespace TalleRel.Dal
{
    public class DaoRobot
    {
        /// <summary>
        /// 获取机器人授权信息
        /// </summary>
        /// <returns></returns>
        public static string GetRobotAuth()
        {
            // These defaults are what the caller receives when any step fails: success false, auth
            // false and an empty content.
            JObject retmsg = new JObject();
            bool retflag = false;
            string retcontent = "";
            bool authflag = false;

            try
            {
                #region 先到机器人接口验证授权信息
                //提交站号
                string strSiteid = SystemPara.Siteid.ToUpper();

                //请求地址
                string sReqURL = "https://auth-service.example/lr_server/webservices/lr_robot_auth.php";

                //构造请求
                #region 构造请求
                JObject objpost = new JObject();
                objpost.Add("siteid", strSiteid);
                JObject objbody = new JObject();
                objbody.Add("type", "getAuth");
                // The body is serialized without indentation and passed through TorvoNo.EnString
                // with the site id. Only the siteid field of the posted object is sent as is.
                objpost.Add("content", TorvoNo.EnString(objbody.ToString(Formatting.None), strSiteid, "", false));
                #endregion

                //构造http请求
                string responseContent = "";
                #region 向机器人服务器请求
                HttpWebRequest httpVeriConn = null;
                HttpWebResponse httpVeriResp = null;
                // A failure anywhere in this block is swallowed and leaves responseContent empty.
                // The method then reports that no server reply was received.
                try
                {
                    httpVeriConn = (HttpWebRequest)System.Net.WebRequest.Create(sReqURL);
                    httpVeriConn.Method = "POST";
                    httpVeriConn.ContentType = "application/json";
                    byte[] data = Encoding.UTF8.GetBytes(objpost.ToString(Formatting.None));
                    httpVeriConn.ContentLength = data.Length;
                    httpVeriConn.Timeout = 10000;
                    // With Proxy set to null, the request bypasses any system default proxy and
                    // connects directly.
                    httpVeriConn.Proxy = null;
                    Stream newStream = httpVeriConn.GetRequestStream();
                    newStream.Write(data, 0, data.Length);
                    newStream.Close();

                    #region 读返回数据流
                    httpVeriResp = (HttpWebResponse)httpVeriConn.GetResponse();
                    StreamReader reader = new StreamReader(httpVeriResp.GetResponseStream(), Encoding.UTF8);
                    responseContent = reader.ReadToEnd();
                    reader.Close();
                    #endregion
                }
                catch { }
                finally
                {
                    // The request is aborted and the response closed whether or not the read
                    // succeeded, so the connection is released on every path.
                    if (httpVeriConn != null)
                    {
                        httpVeriConn.Abort();
                    }
                    if (httpVeriResp != null)
                    {
                        httpVeriResp.Close();
                    }
                }
                #endregion
                #endregion

                //开始处理内容
                if (responseContent.Length > 0)
                {
                    // Invalid JSON or a missing success key throws to the outer catch, so the
                    // result keeps its defaults.
                    JObject contentObj = JObject.Parse(responseContent);

                    //机器人请求数据成功
                    if (bool.Parse(contentObj["success"].ToString()))
                    {
                        // The content field is expected to hold a JSON array given as a string. It
                        // is parsed again here.
                        string contArray = contentObj["content"].ToString();
                        JArray arr = JArray.Parse(contArray);

                        try
                        {
                            if (arr.Count > 0)
                            {
                                for (int i = 0; i < arr.Count; i++)
                                {
                                    string tmptype = arr[i]["type"].ToString();
                                    string tmpsiteid = arr[i]["siteid"].ToString();//站号

                                    // A record grants authorization only if its type is getAuth,
                                    // its siteid is the literal ADSAS, and now is before
                                    // ServiceEndTime. Underscores in ServiceEndTime are replaced
                                    // by spaces before parsing. Every record that fails this test
                                    // sets the expiry message, and authflag is never reset once
                                    // true.
                                    if (tmptype == "getAuth"
                                        && tmpsiteid == "ADSAS"
                                        && DateTime.Now < DateTime.Parse(arr[i]["ServiceEndTime"].ToString().Replace("_", " ")))//试用结束的时间
                                    {
                                        authflag = true;
                                    }
                                    else
                                    {
                                        retcontent = "Service time has expired";
                                    }
                                }
                            }
                            else
                            {
                                retcontent = "No authorization record found";
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error while reading a record is logged, but retflag is still set
                            // to true below.
                            MyDebug.debug("获取请求过程出错：" + ex.ToString());
                        }

                        // success only means that the server answered with success true. It does
                        // not mean authorization was granted.
                        retflag = true;
                    }

                }
                else
                {
                    retcontent = "未连接机器人服务器返回的信息";
                }

            }
            catch (Exception ex)
            {
                MyDebug.debug("获取请求过程出错：" + ex.ToString());
            }


            // For example, a granted check with no failing record serializes as success true, auth
            // true and an empty content.
            retmsg.Add("success", retflag);
            retmsg.Add("auth", authflag);
            retmsg.Add("content", retcontent);

            return retmsg.ToString();
        }



    }
}
