/*
 * Forwards follow-up task requests (create, query, cancel) to a remote settings API and returns
 * the raw reply text. Each of the three methods takes a JSON object string, posts it to its own
 * action URL through HttpUtil, and shares the same error handling: failures are logged to ErrorLog
 * rather than thrown.
 */
using VellaRex.Codes.Common;
using System;
using System.Data.SQLite;
using System.Data.Common;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Dal
{
    class DaoFollowUp
    {
        /// <summary>
        /// 创建回访任务
        /// </summary>
        /// <param name="para">参数</param>
        /// <returns></returns>
        public static string AddFollowUp(object para)
        {
            string response = "";
            try
            {
                // The argument must be a string holding a JSON object; anything else throws here
                // and is caught below. Parsing and then re-serializing checks the JSON before it
                // is sent.
                JObject jobj = JObject.Parse((string)para);
                string url = "http://service.example//Api/SettingApi.ashx?action=addfollowup";
                response = HttpUtil.SendHttpPost(url, jobj.ToString());
                // An empty reply is treated as a timeout, so it raises an error and gets logged.
                bool flag = response.Length == 0;
                if (flag)
                {
                    throw new Exception("创建回访任务超时");
                }
            }
            catch (Exception e)
            {
                // Errors are not rethrown. The caller gets an empty string when parsing fails or
                // the reply is empty, and otherwise the server's text unchanged.
                ErrorLog.AddErrorLog(e, "创建回访任务");
            }
            return response;
        }

        /// <summary>
        /// 查询回访任务
        /// </summary>
        /// <param name="para">参数</param>
        /// <returns></returns>
        public static string GetFollowUp(object para)
        {
            string response = "";
            try
            {
                // Same contract as AddFollowUp: the argument must be JSON object text.
                JObject jobj = JObject.Parse((string)para);
                string url = "http://service.example//Api/SettingApi.ashx?action=getfollowup";
                response = HttpUtil.SendHttpPost(url, jobj.ToString());
                bool flag = response.Length == 0;
                if (flag)
                {
                    throw new Exception("查询回访任务超时");
                }
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "查询回访任务");
            }
            return response;
        }

        /// <summary>
        /// 取消回访任务
        /// </summary>
        /// <param name="para">参数</param>
        /// <returns></returns>
        public static string CancelFollowUp(object para)
        {
            string response = "";
            try
            {
                // Same contract: the argument must be JSON object text, and only the action in the
                // URL differs.
                JObject jobj = JObject.Parse((string)para);
                string url = "http://service.example//Api/SettingApi.ashx?action=cancelfollowup";
                response = HttpUtil.SendHttpPost(url, jobj.ToString());
                bool flag = response.Length == 0;
                if (flag)
                {
                    throw new Exception("取消回访任务超时");
                }
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "取消回访任务");
            }
            // An empty result means the cancel request failed or timed out, and the details are in
            // the error log.
            return response;
        }
    }
}
