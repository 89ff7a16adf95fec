/*
 * Forwards card, info-card, image and material requests from this site to a remote Talk.ashx
 * handler and wraps each reply in a uniform JSON envelope. Every method parses the caller's JSON
 * (GetMediaKvalue starts from an empty object), adds the current AsApplication.Siteid under
 * "siteid" or "bisid", posts it with HttpUtil.SendHttpPost and reads the reply's "success" and
 * "error" fields. Any exception, including the one raised for an empty reply, is logged through
 * ErrorLog and swallowed, so the methods return a string rather than throw. Every envelope carries
 * "error" and "success", and most also carry the parsed reply; DeleteSuCai also removes the
 * deleted item from the shared AsApplication.SucaiList cache.
 */
using MivoLia.Codes;
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;
using System;

namespace MivoLia.Dal
{
    /// <summary>
    /// Holds only static methods with no fields of its own; the only shared state they touch is
    /// AsApplication.Siteid and, in DeleteSuCai, AsApplication.SucaiList.
    /// </summary>
    public class DaoCard
    {
        public static string GetCardData(string para)
        {
            // The envelope is filled in after the try/catch, so a result string is produced on
            // every path, including failures.
            var result = new JObject();
            string msg = "";
            // Starts false and only becomes true when the remote reply says so, so any exception
            // before that point leaves the envelope reporting failure.
            bool success = false;

            // Starts as an empty object so the envelope still has a "data" value when the request
            // fails before a reply is parsed.
            var data = new JObject();

            try
            {
                // Malformed JSON, or JSON whose root is not an object, throws here and ends in the
                // catch, giving success false with an empty error text.
                var po = (JObject)JObject.Parse(para);

                // JObject.Add throws if the caller's JSON already has a "bisid" property, which
                // also ends in the catch.
                po.Add("bisid", AsApplication.Siteid);

                var url = "http://localhost:8426/api/Talk.ashx?action=getcarddata";

                // This call passes 15000 as a third argument; an empty string coming back is the
                // only thing treated as a timeout.
                string data1 = HttpUtil.SendHttpPost(url, po.ToString(), 15000);
                // A non-empty reply that is not a JSON object is not caught here but fails at the
                // Parse below.
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    // The whole remote reply replaces data, so the envelope nests the remote
                    // object, including its own success and error fields.
                    data = (JObject)JObject.Parse(data1);

                    // A JSON true prints as "True", which Convert.ToBoolean accepts; a missing
                    // "success" key gives null and a NullReferenceException, caught below while
                    // data already holds the reply.
                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                    {
                        success = true;
                        // Added only on success, so a failed lookup returns the remote reply
                        // unchanged.
                        data.Add("Siteid", "http://cardsite.example/mediasite/" + AsApplication.Siteid + "/");
                    }
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    // The timeout is thrown into this method's own catch, so it is only logged and
                    // the envelope's error text stays an empty string.
                    throw new Exception("获取卡片信息超时");
                }
            }
            catch (Exception E)
            {
                // The exception and a context label go to ErrorLog; nothing is rethrown, so
                // callers learn of the failure only through success being false.
                ErrorLog.AddErrorLog(E, "获取卡片信息");
            }

            // Keys are added in the fixed order error, success, data, which is the order they
            // appear in the serialized text.
            result.Add("error", msg);

            result.Add("success", success);
            result.Add("data", data);

            // JObject.ToString() serializes with indented formatting by default.
            return result.ToString();
        }

        /// <summary>
        /// 添加/更新名片
        /// </summary>
        public static string AddOrUpdateCard(string para)
        {
            // Adds or updates a card on the cardsite.example host, tagging the request with
            // "siteid" rather than "bisid".
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                // As with "bisid" elsewhere, a caller JSON that already has "siteid" makes Add
                // throw and the call fail.
                po.Add("siteid", AsApplication.Siteid);

                var url = "http://cardsite.example/api/Talk.ashx?action=addorupdatecard";

                // No third argument is passed, so whatever default HttpUtil.SendHttpPost has
                // applies here.
                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    // On a failed remote call the envelope still carries the parsed reply under
                    // "data", alongside the copied error text.
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());

                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("添加卡片信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "添加卡片信息");
            }

            result.Add("error", msg);
            result.Add("success", success);
            result.Add("data", data);

            return result.ToString();
        }

        /// <summary>
        /// 添加体验名片图像
        /// </summary>
        public static string AddCardImage(string para)
        {
            // Sends an image request to the localhost handler with "siteid" added and returns the
            // remote reply under "data".
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("siteid", AsApplication.Siteid);

                var url = "http://localhost:8426/api/Talk.ashx?action=AddImange";

                // Uses HttpUtil's default for the omitted third argument, unlike GetCardData.
                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("添加卡片信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "添加卡片信息");
            }

            result.Add("error", msg);
            result.Add("success", success);
            result.Add("data", data);

            return result.ToString();
        }

        /// <summary>
        /// 添加信息名片
        /// </summary>
        public static string AddInfoCard(string para)
        {
            // Posts an info-card request to the localhost handler with "siteid" added; the flow
            // matches AddCardImage apart from the action name.
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("siteid", AsApplication.Siteid);

                var url = "http://localhost:8426/api/Talk.ashx?action=AddInfoCard";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());

                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("添加卡片信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "添加卡片信息");
            }

            result.Add("error", msg);
            result.Add("success", success);
            result.Add("data", data);

            return result.ToString();
        }

        /// <summary>
        /// 删除名片
        /// </summary>
        public static string DeleteCard(string para)
        {
            // Deletes a card on the cardsite.example host; the envelope has only "error" and
            // "success", so the remote reply's other fields are discarded.
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("siteid", AsApplication.Siteid);

                var url = "http://cardsite.example/api/Talk.ashx?action=deletecard";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    // The reply is still parsed so its "success" and "error" can be read, even
                    // though it is not returned.
                    data = (JObject)JObject.Parse(data1);
                    var success1 = Convert.ToBoolean(data["success"].ToString());

                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("删除卡片信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "删除卡片信息");
            }

            result.Add("error", msg);
            result.Add("success", success);

            return result.ToString();
        }

        /// <summary>
        /// 删除信息卡片
        /// </summary>
        public static string DeleteInfoCard(string para)
        {
            // Deletes an info card through the localhost handler, passing 15000 like GetCardData;
            // the envelope omits "data".
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("siteid", AsApplication.Siteid);

                var url = "http://localhost:8426/api/Talk.ashx?action=deleteinfocard";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString(), 15000);
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("删除卡片信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "删除卡片信息");
            }

            result.Add("error", msg);
            result.Add("success", success);

            return result.ToString();
        }

        /// <summary>
        /// 保存素材
        /// </summary>
        public static string SaveSuCai(string para)
        {
            // Saves a material item on the cardsite.example host, tagging it with "bisid", and
            // returns the remote reply under "data".
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("bisid", AsApplication.Siteid);

                var url = "http://cardsite.example/api/Talk.ashx?action=addsucai";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString(), 15000);
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("添加素材信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "添加素材信息");
            }

            result.Add("error", msg);
            result.Add("success", success);
            result.Add("data", data);

            return result.ToString();
        }

        /// <summary>
        /// 根据抖音ID而获取该抖音用户收藏的素材
        /// </summary>
        public static string GetSucai(string para)
        {
            // Fetches material items for the caller's request, tagging it with "bisid"; the remote
            // reply, including any list it holds, comes back whole under "data".
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("bisid", AsApplication.Siteid);

                var url = "http://cardsite.example/api/Talk.ashx?action=getsucai";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString(), 15000);
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);
                    var success1 = Convert.ToBoolean(data["success"].ToString());

                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("获取素材信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "获取素材信息");
            }

            result.Add("error", msg);
            result.Add("success", success);
            result.Add("data", data);

            return result.ToString();
        }

        /// <summary>
        /// 删除素材
        /// </summary>
        public static string DeleteSuCai(string para)
        {
            // Deletes a material item remotely and, only after the remote side reports success,
            // removes it from the shared AsApplication.SucaiList cache.
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = (JObject)JObject.Parse(para);

                po.Add("siteid", AsApplication.Siteid);

                var url = "http://cardsite.example/api/Talk.ashx?action=deletesucai";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                    {
                        success = true;

                        // Reads "dyid" and "media_id" from the caller's original JSON; success is
                        // already true at this point, so an exception in these cache steps is
                        // logged while the envelope still reports success.
                        var para1 = (JObject)JObject.Parse(para.ToString());

                        var list = AsApplication.SucaiList.GetList(para1["dyid"].ToString());//获取缓存中的数据

                        // The cache is touched only on a confirmed remote delete; on a remote
                        // failure or an empty reply it stays as it was.
                        AsApplication.SucaiList.RemoveByid(para1["media_id"].ToString());
                    }
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("删除素材信息超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "删除素材信息");
            }

            // Like DeleteCard, the envelope omits "data".
            result.Add("error", msg);
            result.Add("success", success);

            return result.ToString();
        }

        /// <summary>
        /// 获取素材类型键值对
        /// </summary>
        public static string GetMediaKvalue()
        {
            // Takes no input and builds a request holding only "bisid", so no duplicate-key
            // failure can arise from caller JSON.
            var result = new JObject();
            string msg = "";
            bool success = false;

            var data = new JObject();

            try
            {
                var po = new JObject();

                po.Add("bisid", AsApplication.Siteid);

                var url = "http://localhost:8426/api/Talk.ashx?action=getmediakvalue";

                string data1 = HttpUtil.SendHttpPost(url, po.ToString());
                bool IsTimeOut = data1.Length == 0;

                if (!IsTimeOut)
                {
                    data = (JObject)JObject.Parse(data1);

                    var success1 = Convert.ToBoolean(data["success"].ToString());
                    if (success1)
                        success = true;
                    else
                        msg = (string)Convert.ToString(data["error"]);
                }
                else
                {
                    throw new Exception("获取素材键值对超时");
                }
            }
            catch (Exception E)
            {
                ErrorLog.AddErrorLog(E, "获取素材键值对");
            }

            result.Add("error", msg);
            result.Add("success", success);
            // The parsed reply is stored under the key "date", so callers of this method read it
            // from "date" rather than from "data".
            result.Add("date", data);

            return result.ToString();
        }
    }
}
