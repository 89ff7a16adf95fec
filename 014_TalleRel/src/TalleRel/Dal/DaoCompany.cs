/*
 * Connects the caller's JSON strings to remote settings services for the current site. Each public
 * static method reads or writes site parameters, membership-card settings or the first message
 * through ServiceHelper, or posts to a fixed service URL, and returns a JSON string. The write
 * methods share one pattern: parse the input, swap any base64 data-image value for the URL of an
 * uploaded copy, wrap the values in a request keyed by SystemPara.Siteid, and copy the service's
 * success flag and error text into a new {success, msg} object. Exceptions thrown in that work are
 * caught and logged through MyDebug.debug, and a result object is still returned.
 */
#region

using System;
using System.Collections.Generic;
using TalleRel.Common;
using TalleRel.Model.Jsons.SetParameter;
using TalleRel.Model.Jsons.UploadImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Model.Jsons.SetCompanyInfo;

#endregion

namespace TalleRel.Dal
{
    /// <summary>
    /// Holds no fields, so the methods share no state beyond SystemPara.Siteid, which is read on
    /// every call and must be set before any of them runs.
    /// </summary>
    public class DaoCompany
    {
        #region

        /// <summary>
        /// Makes two remote reads, the card info and seven named parameters, and combines them as
        /// {"card":{success,data,msg},"para":{success,data,msg}}.
        /// </summary>
        public static string GetCompanyInfo()
        {
            var rev = new JObject();
            var success = false;
            var msg = "";
            var paraSuccess = false;
            var data = "";

            try
            {
                var zReq = new JObject();
                zReq.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                zReq.Add("key", "tiktok");
                // The request carries the site id and a fixed key. The cast throws
                // InvalidCastException if Getcard returns anything other than a JObject.
                var card = (JObject)ServiceHelper.Getcard(zReq);
                // All seven keys are fetched in one GetParameter call, which returns JSON text
                // that is deserialized on the next lines.
                var parameter = new string[] { "appletTop", "banner", "isSynCashier", "defaultShopId", "logo", "enterpriseName", "tel" };
                var res = ServiceHelper.GetParameter(TalleRel.Common.SystemPara.Siteid, parameter);

                var res1 = (JObject)JsonConvert.DeserializeObject(res);

                // bool.Parse accepts only "True" or "False" in any letter case. Any other text, or
                // a missing "success" field, throws and ends in the catch.
                success = bool.Parse(card["success"].ToString());
                // The cardinfo value must be JSON object text, or a nested object whose ToString
                // yields it. It is parsed so the result embeds an object rather than a quoted
                // string.
                var cardData = JObject.Parse(card["cardinfo"].ToString());
                msg = card["msg"].ToString();
                var cardObj = new JObject();
                cardObj.Add("success", success);
                cardObj.Add("data", cardData);
                cardObj.Add("msg", msg);

                paraSuccess = bool.Parse(res1["success"].ToString());
                var data1 = JObject.Parse(res1["data"].ToString());
                // Despite its name, this variable holds the parameter response's msg text, not its
                // data.
                data = res1["msg"].ToString();
                var paraObj = new JObject();
                paraObj.Add("success", paraSuccess);
                paraObj.Add("data", data1);
                paraObj.Add("msg", data);

                // Both parts are added only after every parse has succeeded. If any step above
                // throws, rev is still empty and the method returns "{}".
                rev.Add("card", cardObj);
                rev.Add("para", paraObj);
            }
            catch (Exception ex)
            {
                MyDebug.debug("DaoCompany.GetCompanyInfo", ex);
            }

            var res2 = rev.ToString();
            return res2;
        }

        /// <summary>
        /// Stores the raw input string, unparsed, as the value of the appletTop parameter in a
        /// one-item settings list. On an exception, success stays false and msg stays empty,
        /// because the catch only logs.
        /// </summary>
        public static string SetAppletTopInfo(string para)
        {
            var rev = new JObject();
            var success = false;
            var msg = "";

            try
            {
                var arr1 = new List<SetParameterInfoTypeAndValue>();
                arr1.Add(new SetParameterInfoTypeAndValue() { key = "appletTop", value = para });
                //请求参数
                var reqModel = new SetParameterRquestModel()
                {
                    siteid = TalleRel.Common.SystemPara.Siteid,
                    settings = arr1
                };
                SetParaResultModel restultModel = ServiceHelper.SetParameter(reqModel);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                // Uses the same log tag as SetPara and SetParas, so their log entries cannot be
                // told apart by tag.
                MyDebug.debug("SetParas", ex);
            }

            rev.Add("success", success);
            rev.Add("msg", msg);
            var restStr = (rev).ToString();
            return restStr;
        }

        /// <summary>
        /// 设置首条消息
        /// </summary>
        public static string SetFirstMsg(string para)
        {
            // Sends the input as value1, next to the site id and the same fixed key used for the
            // card calls. The result reports the service's success flag and its error text as msg.
            var rev = new JObject();
            var success = false;
            var msg = "";

            try
            {
                var reqObj = new JObject();
                reqObj.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                reqObj.Add("key", "tiktok");
                reqObj.Add("value1", para);
                var restultModel = ServiceHelper.SetFirstMsg(reqObj);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                MyDebug.debug("SetFirstMsg", ex);
            }

            rev.Add("success", success);
            rev.Add("msg", msg);
            return rev.ToString();
        }

        /// <summary>
        /// Expects JSON with string fields "type" and "vipUp". Only type "1" has its vipUp checked
        /// for an inline image. Any other type sends vipUp as given.
        /// </summary>
        public static string SetCradPara(string para)
        {
            var rev = new JObject();
            var success = false;
            var msg = "";
            try
            {
                var p = JObject.Parse(para);
                var type = p["type"].ToString();
                var vipUp = p["vipUp"].ToString();
                if (type.Equals("1"))
                {
                    // The markers are matched as substrings anywhere in the value, not only at its
                    // start.
                    if (vipUp.Contains("data:image/jpeg;base64")
                        || vipUp.Contains("data:image/gif;base64")
                        || vipUp.Contains("data:image/png;base64")
                        || vipUp.Contains("data:image/bmp;base64"))
                    {
                        // The upload name is everything after the first '*'. For "ab*cd", index is
                        // 2 and name is "cd". With no '*', IndexOf gives -1, so Substring(0)
                        // passes the whole value.
                        var index = vipUp.IndexOf("*");
                        var name = vipUp.Substring(index + 1);
                        // The type defaults to png. Only jpeg, gif and bmp are tested after it, so
                        // a png marker keeps the default.
                        var imgType = "png";
                        if (vipUp.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (vipUp.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (vipUp.Contains("data:image/bmp;base64")) imgType = "bmp";
                        var card = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, name);
                        // A failed upload becomes an exception, so its error text reaches the
                        // caller as msg through the catch below.
                        if (!card.success) throw new Exception(card.error);
                        // The data-image text is replaced by the fixed image base plus the path
                        // returned by the upload. That URL is what gets stored.
                        vipUp = "http://img.example/images/".Replace("\\", "/") + card.imgurl;
                    }
                }
                // 请求参数
                var reqObj = new JObject();
                reqObj.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                reqObj.Add("key", "tiktok");
                reqObj.Add("type", type);
                reqObj.Add("vipUp", vipUp);
                var restultModel = ServiceHelper.SetUpCard(reqObj);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                // Unlike SetFirstMsg, this catch returns the exception message, so parse errors
                // and upload failures are visible to the caller.
                success = false;
                msg = ex.Message;
                MyDebug.debug("SetCradPara", ex);
            }
            rev.Add("success", success);
            rev.Add("msg", msg);
            var restStr = rev.ToString();
            return restStr;
        }

        /// <summary>
        /// Type "0" carries one "url". Type "1" carries a "data" array whose first three entries
        /// each need a "url". Fewer entries make the JArray indexer throw. Any other type is stored
        /// unchanged. The whole object, including any replaced URLs, is saved as the banner
        /// parameter.
        /// </summary>
        public static string SetBanner(string para)
        {
            var rev = new JObject();
            var success = false;
            var msg = "";
            try
            {
                var parans = JObject.Parse(para);

                // Scratch variables shared by every upload block below. Each block assigns them
                // before use.
                UploadImgResult resu;
                int index;
                string namebg;
                string imgType;

                if (parans["type"].ToString().Equals("0"))
                {
                    var url = parans["url"].ToString();
                    if (url.Contains("data:image/jpeg;base64")
                        || url.Contains("data:image/gif;base64")
                        || url.Contains("data:image/png;base64")
                        || url.Contains("data:image/bmp;base64"))
                    {
                        index = url.IndexOf("*");
                        namebg = url.Substring(index + 1);
                        imgType = "png";
                        if (url.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (url.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (url.Contains("data:image/bmp;base64")) imgType = "bmp";
                        resu = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, namebg);
                        // Writes back into the parsed object, so the serialized value at the end
                        // carries the uploaded URL in place of the data-image text.
                        parans["url"] = "http://img.example/images/".Replace("\\", "/") + resu.imgurl;
                    }
                }
                else if (parans["type"].ToString().Equals("1"))
                {
                    // All three URLs are read before any slot is rewritten, so each slot is tested
                    // against its original text. Slot 0 is replaced before slots 1 and 2.
                    var images = parans["data"][0]["url"].ToString();
                    var domy = parans["data"][1]["url"].ToString();
                    var homepagebanner = parans["data"][2]["url"].ToString();

                    if (images.Contains("data:image/jpeg;base64")
                        || images.Contains("data:image/gif;base64")
                        || images.Contains("data:image/png;base64")
                        || images.Contains("data:image/bmp;base64"))
                    {
                        index = images.IndexOf("*");
                        namebg = images.Substring(index + 1);
                        imgType = "png";
                        if (images.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (images.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (images.Contains("data:image/bmp;base64")) imgType = "bmp";
                        resu = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, namebg);
                        parans["data"][0]["url"] = "http://img.example/images/".Replace("\\", "/") + resu.imgurl;
                    }

                    if (domy.Contains("data:image/jpeg;base64")
                        || domy.Contains("data:image/gif;base64")
                        || domy.Contains("data:image/png;base64")
                        || domy.Contains("data:image/bmp;base64"))
                    {
                        index = domy.IndexOf("*");
                        namebg = domy.Substring(index + 1);
                        imgType = "png";
                        if (domy.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (domy.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (domy.Contains("data:image/bmp;base64")) imgType = "bmp";
                        resu = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, namebg);
                        parans["data"][1]["url"] = "http://img.example/images/".Replace("\\", "/") + resu.imgurl;
                    }

                    if (homepagebanner.Contains("data:image/jpeg;base64")
                        || homepagebanner.Contains("data:image/gif;base64")
                        || homepagebanner.Contains("data:image/png;base64")
                        || homepagebanner.Contains("data:image/bmp;base64"))
                    {
                        index = homepagebanner.IndexOf("*");
                        namebg = homepagebanner.Substring(index + 1);
                        imgType = "png";
                        if (homepagebanner.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (homepagebanner.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (homepagebanner.Contains("data:image/bmp;base64")) imgType = "bmp";
                        resu = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, namebg);
                        parans["data"][2]["url"] = "http://img.example/images/".Replace("\\", "/") + resu.imgurl;
                    }
                }

                //json 格式
                var setting = new List<SetParameterInfoTypeAndValue>();
                // The complete object, with type and any untouched fields, is stored as JSON text
                // under the single key "banner".
                setting.Add(new SetParameterInfoTypeAndValue { key = "banner", value = parans.ToString() });

                //请求参数
                var reqModel = new SetParameterRquestModel()
                {
                    siteid = TalleRel.Common.SystemPara.Siteid,
                    settings = setting
                };

                var restultModel = ServiceHelper.SetParameter(reqModel);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                // This catch only logs, so a failure returns success false with an empty msg.
                MyDebug.debug("banner set up error", ex);
            }
            rev.Add("success", success);
            rev.Add("msg", msg);
            var restStr = rev.ToString();
            return restStr;
        }

        /// <summary>
        /// Expects {"paraKey": ..., "paraMsg": ...} and writes one parameter under whatever key is
        /// given. Only the key "logo" gets image handling. Its paraMsg must be JSON object text
        /// with a "content" field.
        /// </summary>
        public static string SetPara(string para)
        {
            var rev = new JObject();
            var success = false;
            var msg = "";
            try
            {
                var p = JObject.Parse(para);
                if (p["paraKey"].ToString().Equals("logo"))
                {
                    // For the logo key, paraMsg that is not JSON object text makes this parse
                    // throw. The exception message is then returned as msg.
                    var parans = JObject.Parse(p["paraMsg"].ToString());
                    //具体参数
                    var phone = parans["content"].ToString();

                    if (phone.Contains("data:image/jpg;base64")
                        || phone.Contains("data:image/gif;base64")
                        || phone.Contains("data:image/png;base64")
                        || phone.Contains("data:image/bmp;base64"))
                    {
                        // Takes the text after the first '*' as the upload name, as in
                        // SetCradPara. With no '*', the whole content is used.
                        var index = phone.IndexOf("*");
                        var name = phone.Substring(index + 1);
                        var imgType = "png";
                        if (phone.Contains("data:image/jpeg;base64")) imgType = "jpeg";
                        else if (phone.Contains("data:image/gif;base64")) imgType = "gif";
                        else if (phone.Contains("data:image/bmp;base64")) imgType = "bmp";
                        var resu = ServiceHelper.UploadImg(imgType, TalleRel.Common.SystemPara.Siteid, name);
                        // A failed upload is raised as an exception, so no parameter is written
                        // and the service's error becomes msg.
                        if (!resu.success) throw new Exception(resu.error);

                        phone = "http://img.example/images/".Replace("\\", "/") + resu.imgurl;
                        parans["content"] = phone;
                        // paraMsg is re-serialized as a string so that the settings entry below
                        // stores the updated content, not the original data-image text.
                        p["paraMsg"] = parans.ToString();
                    }
                }

                //json 格式
                var setting = new List<SetParameterInfoTypeAndValue>();
                // Both key and value are taken as text, so a non-logo paraMsg is stored exactly as
                // sent.
                setting.Add(new SetParameterInfoTypeAndValue { key = p["paraKey"].ToString(), value = p["paraMsg"].ToString() });

                //请求参数
                var reqModel = new SetParameterRquestModel()
                {
                    siteid = TalleRel.Common.SystemPara.Siteid,
                    settings = setting
                };

                SetParaResultModel restultModel = ServiceHelper.SetParameter(reqModel);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                MyDebug.debug("SetParas", ex);
            }
            rev.Add("success", success);
            rev.Add("msg", msg);
            var restStr = rev.ToString();
            return restStr;
        }

        /// <summary>
        /// Expects a JSON array of {paraKey, paraMsg} objects and sends them all in one
        /// SetParameter call, in array order. An empty array still sends a request with an empty
        /// settings list. An entry missing either field throws, and nothing is sent.
        /// </summary>
        public static string SetParas(string para)
        {
            var rev = new JObject();
            var success = false;
            var msg = "";

            try
            {
                var setting = new List<SetParameterInfoTypeAndValue>();
                var rs = JArray.Parse(para);

                // Each entry becomes one settings pair. Duplicate keys are kept as separate pairs.
                for (var i = 0; i < rs.Count; i++)
                {
                    setting.Add(new SetParameterInfoTypeAndValue { key = rs[i]["paraKey"].ToString(), value = rs[i]["paraMsg"].ToString() });
                }
                //请求参数
                var reqModel = new SetParameterRquestModel()
                {
                    siteid = TalleRel.Common.SystemPara.Siteid,
                    settings = setting
                };

                SetParaResultModel restultModel = ServiceHelper.SetParameter(reqModel);
                success = restultModel.success;
                msg = restultModel.error;
            }
            catch (Exception ex)
            {
                // Parse errors and service exceptions are both returned as msg. success stays
                // false.
                msg = ex.Message;
                MyDebug.debug("SetParas", ex);
            }

            rev.Add("success", success);
            rev.Add("msg", msg);
            var restStr = (rev).ToString();
            return restStr;
        }

        #endregion


        /// <summary>
        /// Posts {"siteid": ...} to a fixed service URL and returns {success, msg, appid}. appid is
        /// filled and success is true only when the reply's success field converts to true.
        /// Otherwise appid stays empty.
        /// </summary>
        public static string GetCompanyAppid(string para)
        {
            var ok = false;
            var msg = "";

            var rev = new JObject();
            var jss = new JObject();
            var appid = "";
            try
            {
                var data = new JObject();
                data.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                var url = "http://service.example/service.asmx/GetStrPara";

                // The request body is the site id object serialized as JSON text.
                var rest = HttpUtil.SendHttpPost(url, data.ToString());

                // An empty reply is turned into an exception, so its message reaches the caller as
                // msg.
                if (rest.Length == 0)
                {
                    throw new Exception("读取服务出错");
                }
                jss = JObject.Parse(rest);

                // Convert.ToBoolean on the field text accepts only "True" or "False" in any letter
                // case. Other text throws FormatException, which the catch turns into msg.
                if (Convert.ToBoolean(jss["success"].ToString()))
                {
                    appid = jss["appid"].ToString();
                    ok = true;
                }
                else
                {
                    // Convert.ToString returns an empty string for a null token, so a reply with
                    // no msg field gives an empty msg.
                    msg = Convert.ToString(jss["msg"]);
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                // The log tag here differs from the method name, so search logs by this tag.
                MyDebug.debug("GetStoreAppurl", ex);
            }

            rev.Add("success", ok);
            rev.Add("msg", msg);
            rev.Add("appid", appid);

            return rev.ToString();
        }
    }
}
