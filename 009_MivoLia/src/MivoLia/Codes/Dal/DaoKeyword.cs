/*
 * Wraps a remote keyword auto-reply service behind four static methods. Each takes a JSON string,
 * adds the site id from AsApplication.Siteid, POSTs it to one action of the same endpoint and
 * returns a new JSON string with "error" and "success", plus "data" for the two read methods.
 * Message content is converted in both directions: SetKeyword passes it through
 * DouYinKFHelper.ReplaceHtmlToFace before sending, and both read methods pass returned content
 * through ReplaceFaceToHtml. An empty reply is turned into an exception, and every exception is
 * logged through ErrorLog and reported only as success false, never rethrown.
 */
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MivoLia.Codes.Dal
{
    /// <summary>
    /// Holds no state; all members are static and share only the site id read from AsApplication.
    /// </summary>
    class DaoKeyword
    {
        /// <summary>
        /// 设置关键词
        /// </summary>
        /// <param name="para">查询参数：{"id":""}</param>
        public static string SetKeyword(object para)
        {
            // The caller always gets this wrapper, even when parsing, the request or the reply
            // fails, because the catch block falls through to the lines that fill it.
            JObject res = new JObject();
            string error = "";
            bool isSuccess = false;

            JObject result = new JObject();
            try
            {
                // para must be a string holding a JSON object; any other type makes the cast
                // throw, which lands in the catch and yields success false.
                JObject json = JObject.Parse((string)para);

                string content = DouYinKFHelper.ReplaceHtmlToFace(json["content"].ToString());

                // Remove comes first because JObject.Add throws on a property name that already
                // exists; the converted content ends up as the last property.
                json.Remove("content");

                json.Add("content", content);

                // If the caller already sent a siteid property this Add throws, so para must not
                // contain one; the same holds for the other methods.
                json.Add("siteid", AsApplication.Siteid);

                string url;
                // The indexer returns null only when the id property is absent, so {"id":null}
                // still counts as present and goes to the update action.
                bool isAdd = json["id"] == null;

                if (isAdd == false)
                {
                    url = "http://api.example/api/Client.ashx?action=updatekeyautomsg";
                }
                else
                {
                    url = "http://api.example/api/Client.ashx?action=addkeyautomsg";
                }

                string s = HttpUtil.SendHttpPost(url, json.ToString());

                // An empty reply is treated as a timeout; throwing here routes it through the same
                // logging path as other failures.
                bool noData = s.Length == 0;

                if (noData)
                {
                    throw new Exception("设置关键词回复超时");
                }

                result = JObject.Parse(s);
                // A missing success property makes ToString throw on null and ends in the catch,
                // as does any text Convert.ToBoolean cannot read as true or false.
                bool success = Convert.ToBoolean(result["success"].ToString());

                if (success)
                {
                    isSuccess = true;
                }
                else
                {
                    // Convert.ToString turns a missing error property into an empty string, so the
                    // wrapper's error field is never null.
                    error = Convert.ToString(result["error"]);
                }
            }
            catch (Exception ex)
            {
                // After a logged exception, error keeps its initial value and success stays false,
                // so callers can't tell a transport failure from a rejection with no message.
                ErrorLog.AddErrorLog(ex, "设置关键词回复");
            }

            res.Add("error", error);
            res.Add("success", isSuccess);
            return res.ToString();
        }


        /// <summary>
        /// 获取关键词回复
        /// </summary>
        /// <param name="para">查询参数：{"id":""}</param>
        public static string GetKeyword(object para)
        {
            JObject res = new JObject();
            string error = "";
            bool isSuccess = false;

            // Starts empty so data is {} when the failure happens before a reply is parsed; once
            // parsed, a later failure still returns the whole raw reply here.
            JObject result = new JObject();
            try
            {
                JObject json = JObject.Parse((string)para);
                json.Add("siteid", AsApplication.Siteid);

                string url = "http://api.example/api/Client.ashx?action=getkeyautomsg";

                string s = HttpUtil.SendHttpPost(url, json.ToString());

                bool noData = s.Length == 0;

                if (noData)
                {
                    throw new Exception("获取关键词回复数据超时");
                }

                result = JObject.Parse(s);

                bool success = Convert.ToBoolean(result["success"].ToString());

                if (success)
                {
                    // data must be an array; a missing data property throws and ends in the catch.
                    JArray list = JArray.Parse(result["data"].ToString());

                    // An empty array is left untouched.
                    if (list.Count != 0)
                    {
                        JArray items = new JArray();

                        for (int i = 0; i < list.Count; i++)
                        {
                            // Each element is reparsed so the copy can be edited; an element
                            // without content throws and fails the whole call, not just that item.
                            JObject item = JObject.Parse(list[i].ToString());
                            string content = DouYinKFHelper.ReplaceFaceToHtml(item["content"].ToString());
                            item.Remove("content");
                            item.Add("content", content);
                            items.Add(item);
                        }

                        // For example, a reply {"success":true,"data":[{"content":"x"}]} comes
                        // back as
                        // {"error":"","success":true,"data":{"success":true,"data":[{"content":ReplaceFaceToHtml("x")}]}},
                        // so callers read the list at data.data.
                        result.Remove("data");
                        result.Add("data", items);
                    }

                    isSuccess = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取关键词回复");
            }

            res.Add("error", error);
            res.Add("success", isSuccess);
            // The full reply object, not only its list, is nested here.
            res.Add("data", result);
            return res.ToString();
        }

        /// <summary>
        /// 删除关键词
        /// </summary>
        /// <param name="para">查询参数：{"id":""}</param>
        public static string DelKeyword(object para)
        {
            JObject res = new JObject();
            string error = "";
            bool isSuccess = false;

            JObject result = new JObject();
            try
            {
                JObject json = JObject.Parse((string)para);
                json.Add("siteid", AsApplication.Siteid);

                string url = "http://api.example/api/Client.ashx?action=deletetkeyautomsg";

                string s = HttpUtil.SendHttpPost(url, json.ToString());

                bool noData = s.Length == 0;

                if (noData)
                {
                    throw new Exception("删除关键词回复超时");
                }

                result = JObject.Parse(s);

                bool success = Convert.ToBoolean(result["success"].ToString());

                if (success)
                {
                    isSuccess = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "删除关键词回复");
            }

            res.Add("error", error);
            res.Add("success", isSuccess);
            return res.ToString();
        }

        public static string GetKeywordSingle(object para)
        {
            JObject res = new JObject();
            string error = "";
            bool isSuccess = false;

            JObject result = new JObject();
            try
            {
                JObject json = JObject.Parse((string)para);
                json.Add("siteid", AsApplication.Siteid);

                string url = "http://api.example/api/Client.ashx?action=getkeyautomsgsingle";

                string s = HttpUtil.SendHttpPost(url, json.ToString());

                bool noData = s.Length == 0;

                if (noData)
                {
                    throw new Exception("获取关键词回复数据超时");
                }

                result = JObject.Parse(s);

                bool success = Convert.ToBoolean(result["success"].ToString());

                if (success)
                {
                    // On success result is replaced by the data object itself, so unlike
                    // GetKeyword the caller reads fields directly under data; on failure data
                    // holds the whole reply.
                    result = JObject.Parse(result["data"].ToString());

                    string contents;
                    // A missing content is treated as empty text so the conversion and re-add
                    // still run and the returned object always has a content property.
                    if (result["content"] == null)
                    {
                        contents = "";
                    }
                    else
                    {
                        contents = result["content"].ToString();
                    }

                    contents = DouYinKFHelper.ReplaceFaceToHtml(contents);
                    result.Remove("content");
                    result.Add("content", contents);

                    isSuccess = true;
                }
                else
                {
                    error = Convert.ToString(result["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取关键词回复");
            }

            res.Add("error", error);
            res.Add("success", isSuccess);
            res.Add("data", result);
            return res.ToString();
        }
    }
}
