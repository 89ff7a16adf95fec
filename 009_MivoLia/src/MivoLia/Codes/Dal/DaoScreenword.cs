/*
 * Wraps a remote HTTP API for keyword replies. Each public method parses its JSON string argument,
 * adds `AsApplication.Siteid`, posts it to one action URL through `HttpUtil.SendHttpPost`, and
 * builds a JSON string reply with "error" and "success", plus "data" for the two read methods.
 * Exceptions do not propagate: they are logged through `ErrorLog` and the reply keeps success
 * false with an empty error. Both read methods pass reply content through
 * `DouYinKFHelper.ReplaceFaceToHtml` before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Dal
{
    /************Dao*************/

    internal class DaoScreenword
    {
        /// <summary>
        /// 设置关键词回复
        /// </summary>
        public static string SetScreenWord(object para)
        {
            // Reply envelope, filled after the try block so a reply is produced even when an
            // exception was logged.
            JObject o = new JObject();

            string error = "";//错误
            bool result = false;//成功

            try
            {
                JObject paraobj = (JObject)JObject.Parse((string)para);
                // `JObject.Add` throws if the input already has a "siteid" property; that case is
                // logged and the call returns success false.
                paraobj.Add("siteid", AsApplication.Siteid);

                string url;
                // Only a missing "id" key selects the add action; an explicit "id": null is a
                // present null token, not C# null, so it selects update.
                if (paraobj["id"] == null)
                {
                    url = "http://api.videoservice.example/api/Client.ashx?action=addscreenwords";
                }
                else
                {
                    url = "http://api.videoservice.example/api/Client.ashx?action=updascreenwords";
                }
                // An empty reply string is treated as a timeout by the check below.
                string content = (string)HttpUtil.SendHttpPost(url, paraobj.ToString());//返回json
                bool fg = true;
                // The loop body runs at most once; every path ends in break or throw, so break
                // serves as an early exit to the reply-building code.
                while (fg)
                {
                    if (content.Length == 0)
                    {
                        throw new Exception("设置关键词回复超时");
                    }

                    JObject respObj = (JObject)JObject.Parse(content);
                    // A missing "success" field makes `ToString` throw, which is caught and logged
                    // like any other failure.
                    if (!Convert.ToBoolean(respObj["success"].ToString()))
                    {
                        // Only server-reported errors reach "error"; local exceptions leave it as
                        // "".
                        error = (string)Convert.ToString(respObj["error"]);
                        break;
                    }

                    result = true;
                    break;

                }//while

            }//try
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "设置关键词回复");
            }

            // On success the result is {"error":"","success":true}.
            o.Add("error", Convert.ToString(error));
            o.Add("success", result);
            return o.ToString();
        }

        /// <summary>
        /// 获取关键词回复列表
        /// </summary>
        public static string GetScreenWord(object para)
        {
            JObject o = new JObject();

            // Stays an empty object if the call fails before a reply is parsed, so "data" is then
            // {}.
            JObject dataObj = new JObject();
            string error = "";//错误
            bool result = false;//成功

            try
            {
                JObject paraobj = (JObject)JObject.Parse((string)para);
                paraobj.Add("siteid", AsApplication.Siteid);

                string url = "http://api.videoservice.example/api/Client.ashx?action=getscreenwords";
                string content = (string)HttpUtil.SendHttpPost(url, paraobj.ToString());//返回json
                bool fg = true;
                while (fg)
                {
                    if (content.Length == 0)
                    {
                        throw new Exception("获取关键词回复数据超时");
                    }

                    JObject respObj = (JObject)JObject.Parse(content);
                    // `dataObj` points at the whole response, so on a server failure the full
                    // response, including its error, is returned as "data".
                    dataObj = respObj;

                    if (!Convert.ToBoolean(respObj["success"].ToString()))
                    {
                        error = (string)Convert.ToString(respObj["error"]);
                        break;
                    }

                    // "data" must be a JSON array; it is reparsed from text, so edits below work
                    // on copies.
                    JArray dataArr = JArray.Parse(dataObj["data"].ToString());
                    // An empty array is returned unchanged.
                    if (dataArr.Count != 0)
                    {
                        JArray newArr = new JArray();
                        bool fg2 = true;
                        int n = 0;
                        // Walks the items by index and keeps their order; with 3 items n runs 0,
                        // 1, 2 and at n = 3 the loop ends.
                        while (fg2)
                        {
                            if (n < dataArr.Count)
                            {
                                JObject dataitem = (JObject)JObject.Parse(dataArr[n].ToString());
                                // An item without "content" throws here and fails the whole list
                                // call, unlike the single-item method, which defaults it.
                                string content1 = DouYinKFHelper.ReplaceFaceToHtml(dataitem["content"].ToString());
                                // After Remove and Add, "content" becomes the last property of the
                                // item.
                                dataitem.Remove("content");//移除旧的content
                                dataitem.Add("content", content1);
                                newArr.Add(dataitem);

                                n += 1;

                                continue;

                            }
                            else
                            {
                                fg2 = false;
                                break;
                            }
                        }//while fg2

                        // Only "data" is replaced; other response fields such as "success" stay
                        // inside the returned data object.
                        dataObj.Remove("data");
                        dataObj.Add("data", newArr);
                    }

                    result = true;

                    break;

                }//while

            }//try
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取关键词回复");
            }
            o.Add("error", Convert.ToString(error));
            o.Add("success", result);
            // "data" holds the whole server response, with the converted array nested under its
            // own "data".
            o.Add("data", dataObj);
            return o.ToString();
        }

        /// <summary>
        /// 删除关键词回复
        /// </summary>
        public static string DelScreenWord(object para)
        {
            JObject o = new JObject();

            string error = "";//错误
            bool result = false;//成功

            try
            {
                JObject paraobj = (JObject)JObject.Parse((string)para);
                paraobj.Add("siteid", AsApplication.Siteid);

                // Same flow as the add and update call, with no data returned.
                string url = "http://api.videoservice.example/api/Client.ashx?action=deletetscreenwords";
                string content = (string)HttpUtil.SendHttpPost(url, paraobj.ToString());//返回json
                bool fg = true;
                while (fg)
                {
                    if (content.Length == 0)
                    {
                        throw new Exception("删除关键词回复超时");
                    }

                    JObject respObj = (JObject)JObject.Parse(content);
                    if (!Convert.ToBoolean(respObj["success"].ToString()))
                    {
                        error = (string)Convert.ToString(respObj["error"]);
                        break;
                    }

                    result = true;
                    break;

                }//while

            }//try
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "删除关键词回复");
            }

            o.Add("error", Convert.ToString(error));
            o.Add("success", result);
            return o.ToString();
        }

        /// <summary>
        /// 获取单个关键词回复
        /// </summary>
        public static string GetScreenWordSingle(object para)
        {

            JObject o = new JObject();

            JObject dataObj = new JObject();
            string error = "";//错误
            // Stays empty when the reply item has no "content".
            string content1 = "";

            bool result = false;//成功

            try
            {
                JObject paraobj = (JObject)JObject.Parse((string)para);
                paraobj.Add("siteid", AsApplication.Siteid);

                string url = "http://api.videoservice.example/api/Client.ashx?action=getscreenwordsingle";
                string content = (string)HttpUtil.SendHttpPost(url, paraobj.ToString());//返回json

                bool fg = true;
                while (fg)
                {
                    if (content.Length == 0)
                    {
                        throw new Exception("获取关键词回复数据超时");
                    }

                    JObject respObj = (JObject)JObject.Parse(content);
                    // On failure the whole response is returned as "data", as in the list method.
                    dataObj = respObj;

                    if (!Convert.ToBoolean(respObj["success"].ToString()))
                    {
                        error = (string)Convert.ToString(respObj["error"]);
                        break;
                    }

                    // On success "data" is narrowed to just the inner item; a value that isn't a
                    // JSON object makes `Parse` throw, and that is logged.
                    dataObj = (JObject)JObject.Parse(respObj["data"].ToString());//data

                    // A missing "content" becomes "" before conversion, so the reply always has a
                    // "content" string.
                    if (dataObj["content"] != null)
                    {
                        content1 = dataObj["content"].ToString();
                    }
                    else
                    {
                        content1 = "";
                    }

                    content1 = DouYinKFHelper.ReplaceFaceToHtml(content1);

                    // Remove and Add move "content" to the end of the item object.
                    dataObj.Remove("content");//移除content

                    dataObj.Add("content", content1);

                    result = true;

                    break;

                }//while

            }//try
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取关键词回复");
            }
            o.Add("error", Convert.ToString(error));
            o.Add("success", result);
            o.Add("data", dataObj);
            return o.ToString();

        }
    }
}
