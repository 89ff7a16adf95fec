/*
 * Posts the auth key to the "getpc" action at SystemPara.LRAuth_URL and returns the parsed reply.
 * The key is wrapped in an inner object, passed through TorvoNo.EnString with the upper-cased site
 * ID, and sent beside that ID as "cid". Only a reply whose "success" is true is returned; anything
 * else yields an empty JObject.
 */
using System;


using System.Text;




using System.IO;

using System.Xml;

using System.Data;

using System.Data.SqlClient;

using System.Net;

using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    /// <summary>
    /// 系统认证缓存
    /// </summary>
    public class LRAuthCache
    {

        /// <param name="authkey">认证id</param>
        /// <returns>返回的数据 1</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static JObject GetPC(int authkey)
        {
            // The same upper-cased ID is used as "cid" and as the EnString argument, so both carry
            // the same casing.
            string siteID = PeldaRio.SITEID.ToUpper();

            string url = string.Format("{0}api/open.ashx?action=getpc", SystemPara.LRAuth_URL);
            
            JObject posObj = new JObject();
            JObject infoObj = new JObject();

            infoObj.Add("akey",authkey.ToString());
            posObj.Add("cid", siteID);

            posObj.Add("info", TorvoNo.EnString(infoObj.ToString(Newtonsoft.Json.Formatting.None), siteID, EnumTorvoNoKey.OldSwtKey));


            string bodyStr = "";
            JObject responseObj = new JObject();
            bool isIPS = false;
            HttpWebRequest myReq = null;
            HttpWebResponse myRsp = null;
            try
            {
                myReq = (HttpWebRequest)WebRequest.Create(url);
                myReq.Method = "POST";
                myReq.ContentType = "application/json";
                byte[] data;
                data = System.Text.Encoding.UTF8.GetBytes(posObj.ToString(Newtonsoft.Json.Formatting.None));
                myReq.ContentLength = data.Length;
                // Timeout is in milliseconds, so 10000 allows ten seconds.
                myReq.Timeout = 10000;
                // isIPS is always false here, so the proxy is cleared and the request goes direct.
                if (isIPS == false) myReq.Proxy = null;
                System.IO.Stream newStream = myReq.GetRequestStream();
                newStream.Write(data, 0, data.Length);
                newStream.Close();
                myRsp = (HttpWebResponse)myReq.GetResponse();
                System.IO.StreamReader responseStream = new System.IO.StreamReader(myRsp.GetResponseStream(),
                    System.Text.Encoding.UTF8);
                bodyStr = responseStream.ReadToEnd();
                responseStream.Close();
            }
            catch
            {
            }
            finally
            {
                // Any exception above leaves bodyStr empty. The request is aborted and the
                // response closed whether or not the call succeeded.
                if (myReq != null) myReq.Abort();
                if (myRsp != null) myRsp.Close();
            }
            if (bodyStr.Length > 0)
            {
                //返回job对象
                responseObj = JObject.Parse(bodyStr);
                // bool.Parse reads the "success" field's text; for example, "True" gives true.
                bool success = bool.Parse(responseObj["success"].ToString());
                if (success)
                {
                    return responseObj;
                }
                else
                {
                    return new JObject();
                }

            }
            else
            {
                // An empty body gives the same empty JObject as a reply with success false.
                return new JObject();
            }
        }
    }
}
