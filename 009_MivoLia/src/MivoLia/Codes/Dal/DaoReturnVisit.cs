/*
 * Wraps four remote customer-service API actions: listing return-visit tasks, creating one,
 * getting a fan count and cancelling a send. Each method follows the same path. It parses the
 * caller's JSON string, adds the current site id (creation also adds the user id), posts it with
 * HttpUtil.SendHttpPost and reads the reply's "success" and "error" fields. It then returns a new
 * JSON string holding "error", "success" and, except for creation, the parsed reply. Any exception
 * is logged and reported as success false with an empty error.
 */
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MivoLia.Codes.Dal
{
   internal class DaoReturnVisit
    {
        /// <summary>
        /// 获取回访表格数据
        /// </summary>
        public static string GetReturnVisitData(object para)
        {
            JObject result = new JObject();
            bool success = false;
            string error = "";

            // Starts as an empty object so "list" is still present in the result when the request
            // or parsing fails.
            JObject json1 = new JObject();

            try
            {
                // The cast requires a string argument, otherwise it throws into the catch below.
                JObject json = JObject.Parse((string)para);

                string url = "http://kf.example/api/Client.ashx?action=getmass";

                // JObject.Add throws if the caller's JSON already has a "siteid" property, which
                // ends in the catch with success false.
                json.Add("siteid", AsApplication.Siteid);

                string retdata = HttpUtil.SendHttpPost(url, json.ToString());

                // An empty reply is treated as a timeout and thrown, so it is logged but the
                // returned error text stays empty.
                if (retdata.Length == 0)
                {
                    throw new Exception("获取数据超时");
                }

                json1 = (JObject)JObject.Parse(retdata);

                // A reply without "success" throws here, but json1 already holds the parsed reply
                // and is still returned under "list".
                bool success1 = Convert.ToBoolean(json1["success"].ToString());

                if (success1)
                {
                    JArray arr = (JArray)JArray.Parse(json1["data"].ToString());

                    bool f = arr.Count > 0;

                    // An empty array is left as the server sent it.
                    if (f)
                    {
                        JArray newarr = new JArray();

                        for (int i = 0; i < arr.Count; i++)
                        {
                            // Each element is re-parsed from its text, so changes apply to a new
                            // object rather than to arr.
                            JObject item1 = (JObject)JObject.Parse(arr[i].ToString());

                            // Converts face codes in the message text to HTML for display, the
                            // reverse of what CreateReturnVisitTask sends.
                            string content = DouYinKFHelper.ReplaceFaceToHtml(item1["content"].ToString());

                            // Remove-then-add replaces the value and moves "content" to the end of
                            // the item's properties.
                            item1.Remove("content");

                            item1.Add("content", content);

                            newarr.Add(item1);
                        }

                        // Swaps in the converted items, and the rest of the reply is kept
                        // unchanged.
                        json1.Remove("data");

                        json1.Add("data", newarr);
                    }

                    success = true;
                }
                else
                {
                    // A missing "error" field gives an empty string here.
                    error = Convert.ToString(json1["error"]);
                }
            }
            catch (Exception ex)
            {

                ErrorLog.AddErrorLog(ex, "获取回访表格数据");
            }

            result.Add("error", error);

            result.Add("success", success);

            // "list" carries the whole reply object, not just its data array.
            result.Add("list", json1);

            string resultstr = result.ToString();

            return resultstr;
        }

        /// <summary>
        /// 新建回访任务
        /// </summary>
        public static string CreateReturnVisitTask(object para)
        {
            JObject result = new JObject();
            bool success = false;
            string error = "";

            string str = "";

            try
            {
                JObject json = JObject.Parse((string)para);

                // Converts HTML faces in the user's text back to the server's face codes before
                // sending, so the caller must supply "content".
                string content = DouYinKFHelper.ReplaceHtmlToFace(json["content"].ToString());

                json.Remove("content");
                json.Add("content", content);

                string url = "http://kf.example/api/Client.ashx?action=addmass";

                json.Add("siteid", AsApplication.Siteid);

                // Records the current user as the task creator, and a "cuser" already in the input
                // makes Add throw.
                json.Add("cuser", AsApplication.Userid);

                str = HttpUtil.SendHttpPost(url, json.ToString());

                if (str.Length == 0)
                {
                    throw new Exception("获取数据超时");
                }

                JObject json1 = (JObject)JObject.Parse(str);

                bool f = Convert.ToBoolean(json1["success"].ToString());

                if (f)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(json1["error"]);
                }
            }
            catch (Exception ex)
            {

                ErrorLog.AddErrorLog(ex, "新建回访任务");
            }

            // Creation returns no payload, only the outcome.
            result.Add("error", error);

            result.Add("success", success);

            string resultstr = result.ToString();

            return resultstr;
        }

        /// <summary>
        /// 获取粉丝数量
        /// </summary>
        public static string GetFansNum(object para)
        {
            JObject result = new JObject();
            bool success = false;
            string error = "";

            // Returned under "data" even on failure, either empty or the reply parsed so far.
            JObject data = new JObject();

            try
            {
                JObject json = JObject.Parse((string)para);

                string url = "http://kf.example/api/Client.ashx?action=getmassfans";

                json.Add("siteid", AsApplication.Siteid);

                string retdata = HttpUtil.SendHttpPost(url, json.ToString());

                if (retdata.Length == 0)
                {
                    throw new Exception("获取数据超时");
                }

                // The whole reply is passed back, so the caller reads the count from its own
                // fields.
                data = (JObject)JObject.Parse(retdata);

                bool f = Convert.ToBoolean(data["success"].ToString());

                if (f)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(data["error"]);
                }
            }
            catch (Exception ex)
            {

                ErrorLog.AddErrorLog(ex, "获取粉丝数量");
            }

            result.Add("error", error);

            result.Add("success", success);

            result.Add("data", data);

            string resultstr = result.ToString();

            return resultstr;
        }

        /// <summary>
        /// 取消发送
        /// </summary>
        public static string CancelSend(object para)
        {
            JObject result = new JObject();
            bool success = false;
            string error = "";

            // As in GetFansNum, the entire parsed reply becomes the result's "data".
            JObject data = new JObject();

            try
            {
                JObject json = JObject.Parse((string)para);

                string url = "http://kf.example/api/Client.ashx?action=cancelsend";

                json.Add("siteid", AsApplication.Siteid);

                string retdata = HttpUtil.SendHttpPost(url, json.ToString());

                if (retdata.Length == 0)
                {
                    throw new Exception("获取数据超时");
                }

                data = (JObject)JObject.Parse(retdata);

                // Only the reply's flag decides success, and no other field of the reply is
                // checked.
                bool f = Convert.ToBoolean(data["success"].ToString());

                if (f)
                {
                    success = true;
                }
                else
                {
                    error = Convert.ToString(data["error"]);
                }
            }
            catch (Exception ex)
            {

                ErrorLog.AddErrorLog(ex, "取消发送");
            }

            result.Add("error", error);

            result.Add("success", success);

            result.Add("data", data);

            string resultstr = result.ToString();

            return resultstr;
        }
    }
}
