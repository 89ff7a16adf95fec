/*
 * Wraps four calls to a remote client service: the video list, video comments, replies to a
 * comment, and posting a reply. Each method parses its JSON string argument, sends it by HTTP
 * POST, and reads the reply's success and error fields. It then returns a new JSON string holding
 * error and success, and for the three read methods the raw reply as well. Failures are logged
 * through ErrorLog instead of being thrown, so callers get a JSON string back and must check
 * success. GetVideoData and ReplyComment add the application's site id to the request, while the
 * two comment methods pass an extra 15000 argument to SendHttpPost.
 */
using System;
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Dal
{
    class DaoVideo
    {
        /// <summary>
        /// 获取视频数据
        /// </summary>
        public static string GetVideoData(object para)
        {
            JObject para_json = null;

            string error = "";
            bool flag = false;

            JObject data_json = new JObject();

            try
            {
                // The argument must be a string holding a JSON object. Anything else throws here
                // and is caught below, which leaves success false and an empty list.
                JObject para1 = (JObject)JObject.Parse((string)para);
                // Add throws if the caller already put a siteid key in the request, and that case
                // also ends in the catch block.
                para1.Add("siteid", AsApplication.Siteid);
                string url = "http://service.example/api/Client.ashx?action=getvideolist";

                string result = HttpUtil.SendHttpPost(url, para1.ToString());

                // An empty reply is turned into an exception so that it is logged like any other
                // failure.
                if (result.Length == 0)
                    throw new Exception("获取视频数据超时");

                data_json = (JObject)JObject.Parse(result);

                // A reply without a success key throws here after data_json is already parsed, so
                // the caller still gets that reply under list with success false.
                flag = Convert.ToBoolean(data_json["success"].ToString());
                if (flag == false)
                {
                    // Convert.ToString gives an empty string when the reply has no error field.
                    error = Convert.ToString(data_json["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频信息表格");
            }

            para_json = new JObject();
            para_json.Add("error", error);
            para_json.Add("success", flag);
            // The whole reply, with its own success and error fields, is nested under list. If the
            // call failed before parsing, this is an empty object.
            para_json.Add("list", data_json);
            return para_json.ToString();
        }

        /// <summary>
        /// 获取视频的评论信息
        /// </summary>
        public static string GetVideoComment(object para)
        {
            JObject para_json = null;

            string error = "";
            bool flag = false;

            JObject data_json = new JObject();

            try
            {
                // No site id is added here, so the request goes out exactly as the caller built
                // it.
                JObject para1 = (JObject)JObject.Parse((string)para);
                string url = "http://service.example/api/Client.ashx?action=getvideocomment";

                string result = HttpUtil.SendHttpPost(url, para1.ToString(), 15000);

                if (result.Length == 0)
                    throw new Exception("获取视频评论数据超时");

                data_json = (JObject)JObject.Parse(result);

                flag = Convert.ToBoolean(data_json["success"].ToString());
                if (flag == false)
                {
                    error = Convert.ToString(data_json["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频评论");
            }

            para_json = new JObject();
            para_json.Add("error", error);
            para_json.Add("success", flag);
            para_json.Add("list", data_json);
            return para_json.ToString();
        }


        /// <summary>
        /// 获取视频评论回复列表
        /// </summary>
        public static string GetVideoCommentReply(object para)
        {
            JObject para_json = null;

            string error = "";
            bool flag = false;

            JObject data_json = new JObject();

            try
            {
                JObject para1 = (JObject)JObject.Parse((string)para);
                string url = "http://service.example/api/Client.ashx?action=getvideocommentreply";

                string result = HttpUtil.SendHttpPost(url, para1.ToString(), 15000);

                if (result.Length == 0)
                    throw new Exception("获取视频评论回复列表数据超时");

                data_json = (JObject)JObject.Parse(result);

                flag = Convert.ToBoolean(data_json["success"].ToString());
                if (flag == false)
                {
                    error = Convert.ToString(data_json["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频评论回复列表");
            }

            para_json = new JObject();
            para_json.Add("error", error);
            para_json.Add("success", flag);
            // Unlike the two methods above, the reply is returned under the key data instead of
            // list.
            para_json.Add("data", data_json);
            return para_json.ToString();
        }


        /// <summary>
        /// 回复评论
        /// </summary>
        public static string ReplyComment(object para)
        {
            JObject para_json = null;

            string error = "";
            bool flag = false;

            try
            {
                JObject para1 = (JObject)JObject.Parse((string)para);

                para1.Add("siteid", AsApplication.Siteid);

                string url = "http://service.example/api/Client.ashx?action=replycomment";

                string result = HttpUtil.SendHttpPost(url, para1.ToString());

                if (result.Length == 0)
                    throw new Exception("回复视频评论超时");

                // The parsed reply stays local and is not returned, so only error and success
                // reach the caller.
                JObject data_json = (JObject)JObject.Parse(result);

                flag = Convert.ToBoolean(data_json["success"].ToString());
                if (flag == false)
                {
                    error = Convert.ToString(data_json["error"]);
                }

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "回复视频评论");
            }

            para_json = new JObject();
            para_json.Add("error", error);
            para_json.Add("success", flag);
            return para_json.ToString();
        }
    }
}
