/*
 * Fetches four kinds of per-site statistics (talk, comment, video and fans) from a remote stats
 * service and wraps each reply in the same JSON envelope. Each method parses the caller's JSON
 * parameters, adds the site id from AsApplication.Siteid under "bisid", posts them to its own
 * action URL, and reports success, the service's error text and the parsed reply. The methods
 * share no state besides that site id and can be called in any order. Exceptions inside each
 * method are caught and passed to ErrorLog.AddErrorLog instead of propagating.
 */
using MivoLia.Codes;
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;
using System;

namespace MivoLia.Dal
{
    public class DaoStatistics
    {
        /// <summary>
        /// Returns {"error","success","data"} as a string, and success is true only when the
        /// reply's "success" field converts to true.
        /// </summary>
        public static string GetTalkBData(string para)
        {
            JObject o = new JObject();
            string error = "";
            bool success = false;
            JObject data = new JObject();
            try
            {

                JObject obj = JObject.Parse(para);
                string url = "http://stats.example/api/VideoCollect.ashx?action=getbisidtalkbytime";
                // JObject.Add throws if para already holds a "bisid" key, and that exception is
                // caught and logged, leaving success false.
                obj.Add("bisid", AsApplication.Siteid);
                string strResult = HttpUtil.SendHttpPost(url, obj.ToString(), 15000);
                // An empty reply is turned into an exception so it takes the same logging path,
                // and error stays empty in that case.
                if (strResult.Length == 0)
                {
                    throw new Exception("获取企业对话信息超时");
                }
                data = JObject.Parse(strResult);
                // Convert.ToBoolean accepts the "True" or "False" text that a JSON boolean gives.
                // A missing "success" key throws here, and data then already holds the parsed
                // reply.
                bool result = Convert.ToBoolean(data["success"].ToString());
                if (result == true)
                {
                    success = true;
                }
                else
                {
                    // On a false reply, data still carries the whole service reply next to the
                    // error text.
                    error = Convert.ToString(data["error"]);
                }

            }
            catch (Exception e)
            {
                Codes.Common.ErrorLog.AddErrorLog(e, "获取企业对话信息");
            }
            // These lines run in every case. After a caught failure the envelope has success
            // false, error "" and data as far as it was assigned, which is an empty object if
            // parsing para or the reply failed.
            o.Add("error", error);
            o.Add("success", success);
            o.Add("data", data);
            return o.ToString();
        }


        /// <summary>
        /// Same flow as GetTalkBData with the comment action; only the URL and log label differ.
        /// </summary>
        public static string GetCommentBData(string para)
        {
            JObject o = new JObject();
            string error = "";
            bool success = false;
            JObject data = new JObject();
            try
            {

                JObject obj = JObject.Parse(para);
                string url = "http://stats.example/api/VideoCollect.ashx?action=getbisidcommentbytime";
                obj.Add("bisid", AsApplication.Siteid);
                string strResult = HttpUtil.SendHttpPost(url, obj.ToString(), 15000);
                if (strResult.Length == 0)
                {
                    throw new Exception("获取企业新增评论信息超时");
                }
                data = JObject.Parse(strResult);
                bool result = Convert.ToBoolean(data["success"].ToString());
                if (result == true)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(data["error"]);
                }

            }
            catch (Exception e)
            {
                Codes.Common.ErrorLog.AddErrorLog(e, "获取企业新增评论信息");
            }
            o.Add("error", error);
            o.Add("success", success);
            o.Add("data", data);
            return o.ToString();
        }



        /// <summary>
        /// Same flow, but it posts to Client.ashx rather than VideoCollect.ashx.
        /// </summary>
        public static string GetVideoBData(string para)
        {
            JObject o = new JObject();
            string error = "";
            bool success = false;
            JObject data = new JObject();
            try
            {

                JObject obj = JObject.Parse(para);
                string url = "http://stats.example/api/Client.ashx?action=getbisidvideobytime";
                obj.Add("bisid", AsApplication.Siteid);
                string strResult = HttpUtil.SendHttpPost(url, obj.ToString(), 15000);
                if (strResult.Length == 0)
                {
                    throw new Exception("获取企业新增视频信息超时");
                }
                data = JObject.Parse(strResult);
                bool result = Convert.ToBoolean(data["success"].ToString());
                if (result == true)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(data["error"]);
                }

            }
            catch (Exception e)
            {
                Codes.Common.ErrorLog.AddErrorLog(e, "获取企业新增视频信息");
            }
            o.Add("error", error);
            o.Add("success", success);
            o.Add("data", data);
            return o.ToString();
        }

        /// <summary>
        /// Same flow and endpoint as GetVideoBData, using the fans action.
        /// </summary>
        public static string GetFansBData(string para)
        {
            JObject o = new JObject();
            string error = "";
            bool success = false;
            JObject data = new JObject();
            try
            {
                JObject obj = JObject.Parse(para);
                string url = "http://stats.example/api/Client.ashx?action=getbisidfansbytime";
                obj.Add("bisid", AsApplication.Siteid);
                string strResult = HttpUtil.SendHttpPost(url, obj.ToString(), 15000);
                if (strResult.Length == 0)
                {
                    throw new Exception("获取企业新增粉丝信息超时");
                }
                data = JObject.Parse(strResult);
                bool result = Convert.ToBoolean(data["success"].ToString());
                if (result == true)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(data["error"]);
                }

            }
            catch (Exception e)
            {
                Codes.Common.ErrorLog.AddErrorLog(e, "获取企业新增粉丝信息");
            }
            o.Add("error", error);
            o.Add("success", success);
            o.Add("data", data);
            return o.ToString();
        }




    }
}
