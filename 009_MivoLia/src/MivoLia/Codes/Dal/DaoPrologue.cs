/*
 * Relays opening-message settings between the caller and a remote HTTP service, with both methods
 * taking and returning JSON strings. The set path converts HTML in the content to face codes and
 * adds the site id and an empty title. It then posts to an add or an update endpoint. The get path
 * posts the query and converts face codes in the returned content back to HTML. Both methods log
 * and swallow exceptions and reply with the same error and success envelope.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using MivoLia.Codes.Common;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Dal
{
    /// <summary>
    /// 开场白接口
    /// </summary>
    class DaoPrologue
    {
        /// <summary>
        /// 设置开场白接口
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string SetPrologue(object para)
        {
            // Stays empty when an exception is caught, so such failures show only as success false
            // with no message.
            string l = "";//错误信息
            bool m = false;
            try
            {
                JObject o = (JObject)JObject.Parse((string)para);

                string content = o["content"].ToString();
                content = DouYinKFHelper.ReplaceHtmlToFace(content);

                // Add throws on an existing key, so the old value is removed first; the same holds
                // if para already carries siteid or title, which the catch turns into success
                // false.
                o.Remove("content");
                o.Add("content", content);
                o.Add("siteid", AsApplication.Siteid);
                o.Add("title", "");

                string p = "";
                // Without an id key the record is created; with one it is updated.
                bool y = o["id"] == null;
                if (y)
                {
                    p = "http://service.example/api/Client.ashx?action=addautomsg";
                }
                else
                {
                    p = "http://service.example/api/Client.ashx?action=updateautomsg";
                }

                string q = HttpUtil.SendHttpPost(p, o.ToString());
                // An empty reply is treated as a timeout rather than parsed.
                bool x = q.Length == 0;
                if (x)
                {
                    throw new Exception("设置开场白超时");
                }
                JObject r = (JObject)JObject.Parse(q);

                // A reply without success throws here and ends in the catch.
                bool w = Convert.ToBoolean(r["success"].ToString());
                if (w)
                {
                    m = true;
                }
                else
                {
                    l = Convert.ToString(r["error"]);
                }
            }
            catch(Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "设置开场白");
            }
            JObject o2 = new JObject();
            o2.Add("error", l);
            o2.Add("success", m);
            return o2.ToString();
        }
        /// <summary>
        /// 获取开场白
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string GetPrologue(object para)
        {
            bool m = false;
            string l = "";
            // Starts empty so the result always has a data object, even on failure.
            JObject p = new JObject();
            try
            {
                JObject o = (JObject)JObject.Parse((string)para);

                o.Add("siteid", AsApplication.Siteid);

                string n = "http://service.example/api/Client.ashx?action=getautomsg";
                string r = HttpUtil.SendHttpPost(n, o.ToString());

                bool by = r.Length == 0;
                if (by)
                {
                    throw new Exception("获取开场白数据超时");
                }
                JObject s = (JObject)JObject.Parse(r);

                bool cx = System.Convert.ToBoolean(s["success"].ToString());
                if (cx)
                {
                    // Data is re-parsed from its text, so it must be a JSON object or the cast
                    // throws.
                    p = (JObject)JObject.Parse(s["data"].ToString());

                    string t = null;
                    bool y = p["content"] == null;
                    // Missing content becomes an empty string before the face-to-HTML conversion.
                    t = y ? "" : p["content"].ToString();
                    string x = null;
                    x = DouYinKFHelper.ReplaceFaceToHtml(t);

                    p.Remove("content");
                    p.Add("content", x);

                    m = true;
                }
                else
                {
                    l = Convert.ToString(s["error"]);
                }
            }
            catch(Exception ex)
            {
                ErrorLog.AddErrorLog(ex,"获取开场白");
            }
            JObject o2 = new JObject();
            o2.Add("error", l);
            o2.Add("success", m);
            o2.Add("data", p);
            return o2.ToString();
        }
    }
}
