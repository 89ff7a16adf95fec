/*
 * Wraps calls to a remote VideoCollect HTTP handler, one static method per action, for video data
 * and for listing, replying to and ignoring comments. Every method follows the same path: it
 * parses the caller's JSON text into an object, adds the site id from AsApplication.Siteid, posts
 * it with HttpUtil.SendHttpPost, then parses the reply and copies its success flag and error text
 * into a new result object returned as a JSON string. Any exception, including an empty reply
 * treated as a timeout, is logged through ErrorLog and ends as success false. The methods share no
 * state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using MivoLia.Codes.Common;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace MivoLia.Codes.Dal
{
    /// <summary>
    /// Holds no fields; each method builds its own request and result, so calls are independent of
    /// one another.
    /// </summary>
    class DaoVideoCollect
    {
        //获取视频信息
        public static string GetVideoCollectData(object para)
        {
            // The result always carries "error" and "success", even after an exception, so callers
            // can rely on both keys being present.
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            // Starts as an empty object so that "list" is still an empty object when the request
            // fails before any reply is parsed.
            JObject list = new JObject();

            try
            {
                // The cast needs para to serialize to a JSON object; a JSON array or invalid text
                // throws here and ends in the catch block with success false.
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                // The site id is added below with JObject.Add, which throws if para already has a
                // "siteid" key, so the caller must leave that key out.
                string para_server = "http://service.example/api/VideoCollect.ashx?action=getvideocollect";

                //服务器参数存放
                
                joPara.Add("siteid", AsApplication.Siteid);

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取视频数据超时"); }
                // If the reply parses but lacks a "success" key, the next line throws, yet list
                // already holds the reply, so the caller gets the server's body together with
                // success false.
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                // Convert.ToBoolean accepts "True" or "False" in any case, which is how a JSON
                // boolean prints; any other text throws a FormatException and lands in the catch
                // block.
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    // A missing "error" token gives null here, and Convert.ToString turns that
                    // into an empty string.
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, not copied into errMsg, so the caller sees success
                // false with an empty error, for example when the reply is empty.
                ErrorLog.AddErrorLog(ex, "获取视频信息表格");
            }
            
            res.Add("error", errMsg);
            res.Add("success", success);
            // This is the whole parsed reply, including its own success and error keys, not a list
            // extracted from it.
            res.Add("list", list);
            return res.ToString();
        }
        //获取评论管理明细
        public static string GetVideoCollectInfo(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject list = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;

                //服务器参数存放
                 para_server = "http://service.example/api/VideoCollect.ashx?action=getvideocommentinfo";
                // This and the later methods send the site id under "bisid", while
                // GetVideoCollectData sends it as "siteid"; as there, Add throws if para already
                // has the key.
                joPara.Add("bisid", AsApplication.Siteid);
                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取视频明细超时"); }
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频明细");
            }
            
            res.Add("error", errMsg);
            res.Add("success", success);
            res.Add("list", list);
            return res.ToString();
        }
        //回复视频评论（单条）
        public static string ReplayFit(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject list = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;

                //服务器参数存放
                para_server = "http://service.example/api/VideoCollect.ashx?action=replycommentcollect";
                 joPara.Add("bisid", AsApplication.Siteid);
                // A missing "content" key makes this line throw, so the request is never sent and
                // the method returns success false.
                string content = (string)joPara["content"].ToString();
                // The old value is removed first because JObject.Add throws when the key already
                // exists.
                joPara.Remove("content");
                // The reply text goes through DouYinKFHelper.ReplaceHtmlToFace before it is sent;
                // no other method here rewrites a request field.
                joPara.Add("content", DouYinKFHelper.ReplaceHtmlToFace(content));

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取回复视频评论超时"); }
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取回复视频评论");
            }

            // Only "error" and "success" are returned; the parsed reply held in list is not passed
            // back, unlike the query methods.
            res.Add("error", errMsg);
            res.Add("success", success);
            return res.ToString();
        }
        //忽略视频评论（单条）
        public static string ReplayIgnore(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject list = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;

                //服务器参数存放
                para_server = "http://service.example/api/VideoCollect.ashx?action=replycommentlose";
                // Apart from the site id, para is sent unchanged, and the result has the same two
                // keys as ReplayFit.
                joPara.Add("bisid", AsApplication.Siteid);

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取忽略视频评论"); }
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取忽略视频评论");
            }

            res.Add("error", errMsg);
            res.Add("success", success);
            return res.ToString();
        }
        //回复视频评论（全部）
        public static string ReplayFitALL(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject list = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;

                //服务器参数存放
                para_server = "http://service.example/api/VideoCollect.ashx?action=replycommentall";
                // Unlike ReplayFit, no content rewriting happens here, so any "content" field is
                // sent exactly as the caller wrote it.
                joPara.Add("bisid", AsApplication.Siteid);

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取回复视频评论ALL超时"); }
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex,"获取回复视频评论ALL");
            }
            
            res.Add("error", errMsg);
            res.Add("success", success);
            return res.ToString();
        }
        //获取评论历史记录明细
        public static string GetCommentManage(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject data = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;
                //服务器参数存放
                para_server = "http://service.example/api/VideoCollect.ashx?action=getcommentmanage";
                // The post below passes a third argument of 15000, which no other method here
                // does.
                joPara.Add("bisid", AsApplication.Siteid);

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString(), 15000);
                //超时处理
                if (result.Length == 0) { throw new Exception("获取评论历史记录超时"); }
                // The parsed reply goes under "data" instead of "list" in the result, so callers
                // of this method must read a different key.
                data = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(data["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(data["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取评论历史记录");
            }

            res.Add("error", errMsg);
            res.Add("success", success);
            res.Add("data", data);
            return res.ToString();
        }
        //获取视频 id，title
        public static string GetVideoIdTitle(object para)
        {
            JObject res = new JObject();
            string errMsg = "";
            bool success = false;
            JObject list = new JObject();

            try
            {
                JObject joPara = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para.ToString());
                string para_server;

                //服务器参数存放
                joPara.Add("bisid",AsApplication.Siteid);
                // Here the site id is added before the URL is set; the order does not matter since
                // neither step depends on the other.
                para_server = "http://service.example/api/VideoCollect.ashx?action=getvideoidtitle";

                //请求服务器
                string result = HttpUtil.SendHttpPost(para_server, joPara.ToString());
                //超时处理
                if (result.Length == 0) { throw new Exception("获取视频id title超时"); }
                // As in GetVideoCollectData, the parsed reply is returned under "list", so a call
                // that fails before this point still yields an empty object there.
                list = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                success = Convert.ToBoolean(list["success"].ToString());
                if (!success)
                {
                    errMsg = Convert.ToString(list["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频id title");
            }
            
            res.Add("error", errMsg);
            res.Add("success", success);
            res.Add("list", list);
            return res.ToString();
        }
    }
}
