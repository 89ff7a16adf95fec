/*
 * Reads and writes one site's company and card settings through ServiceHelper, always using the
 * shared static TalleRel.Common.SystemPara.Siteid. Each public method returns a JSON string:
 * GetCompanyInfo nests two service replies, and every setter returns a success flag plus an error
 * field keyed by LookupText(3190). Setters whose values may hold image data detect it with
 * Contains checks, upload the part after the first "&" through ServiceHelper.UploadImg, and swap
 * in a URL built from HttpConfigUrl.image_url and the returned imgurl. Any call order works,
 * because no state is kept between calls.
 */
using TalleRel.Common;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.UploadImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalleRel.Dal
{
    /// <summary>
    /// All members are static. Each setter catches every exception, so callers always get a JSON
    /// reply rather than an exception.
    /// </summary>
    public class DaoCompany
    {
        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <returns></returns>
        public static string GetCompanyInfo()
        {
            // If any step throws, the catch only logs it and the method returns "{}", because the
            // two result keys are added only after both replies parse.
            JObject resObj = new JObject();
            bool cardSuccess = false;
            string cardError = "";
            bool success = false;
            string error = "";
            try
            {
                JObject parameterObj = new JObject();
                parameterObj.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                parameterObj.Add(LookupText(10004), LookupText(25050));
                // The same siteid plus LookupText(10004)/LookupText(25050) pair is sent by
                // SetFirstMsg and SetCradPara, so all three address the same card.
                JObject cardRes = (JObject)TalleRel.Common.ServiceHelper.Getcard(parameterObj);

                // These keys match what the setters write: "appletname" from SetAppletTopInfo,
                // LookupText(25090) from SetBanner, and "seoappletname" through SetPara.
                string[] item = new string[]{"appletname", LookupText(25090), "ApiURL", "appid",
                    "seoappletname", LookupText(25184), "banner1img", "banner2img"};
                string result = ServiceHelper.GetParameter(TalleRel.Common.SystemPara.Siteid, item);
                JObject temRes = (JObject)JsonConvert.DeserializeObject(result);

                // bool.Parse and the indexers throw if a field is missing or its text is not
                // "True" or "False", which sends control to the catch.
                cardSuccess = bool.Parse(cardRes["success"].ToString());
                // The data token is reparsed from its string form and cast to JObject, so a reply
                // whose data is an array or a scalar throws here.
                JObject cardDatas = (JObject)JObject.Parse(cardRes[LookupText(22336)].ToString());
                cardError = cardRes[LookupText(3190)].ToString();

                JObject obj = new JObject();
                obj.Add("success", cardSuccess);
                obj.Add("data", cardDatas);
                obj.Add(LookupText(3190), cardError);

                success = bool.Parse(temRes["success"].ToString());
                JObject datas = (JObject)JObject.Parse(temRes["data"].ToString());
                error = temRes[LookupText(3190)].ToString();

                JObject data = new JObject();
                data.Add("success", success);
                data.Add("data", datas);
                data.Add(LookupText(3190), error);

                // The card reply goes under LookupText(25260) and the parameter reply under
                // LookupText(25272). Each is rebuilt with the same three fields, success, data and
                // error, so callers see one shape.
                resObj.Add(LookupText(25260), obj);
                resObj.Add(LookupText(25272), data);
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the caller cannot tell a failure from an empty
                // result.
                MyDebug.debug("获取公司信息发生异常", ex);
            }
            return resObj.ToString();
        }

        /// <summary>
        /// Stores para verbatim as the single "appletname" setting. On an exception, success stays
        /// false and error stays "".
        /// </summary>
        public static string SetAppletTopInfo(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                List<SetParameterInfoTypeAndValue> settings = new List<SetParameterInfoTypeAndValue>();

                settings.Add(new SetParameterInfoTypeAndValue
                {
                    key = "appletname",
                    value = para
                });

                SetParameterRquestModel spRMod = new SetParameterRquestModel();
                spRMod.siteid = TalleRel.Common.SystemPara.Siteid;
                spRMod.settings = settings;
                // SetParameter takes a list of key/value settings for one site, and the same
                // request shape is used by SetBanner, SetPara and SetParas.
                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetParameter(spRMod);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupText(25310), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// Sends para to ServiceHelper.SetFirstMsg under the key LookupText(25330), next to the
        /// card-identifying pair.
        /// </summary>
        public static string SetFirstMsg(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                JObject obj = new JObject();
                obj.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                obj.Add(LookupText(10004), LookupText(25050));
                // para is added as a plain string value, not parsed, so any JSON text inside it
                // reaches the service as a string.
                obj.Add(LookupText(25330), para);

                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetFirstMsg(obj);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupText(25350), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// Expects para to be a JSON object with a type field, LookupText(1520), and a value field,
        /// LookupText(14254). Missing fields or bad JSON end in the catch.
        /// </summary>
        public static string SetCradPara(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                JObject paraObj = JObject.Parse(para);

                string type = paraObj[LookupText(1520)].ToString();
                string value = paraObj[LookupText(14254)].ToString();

                // An upload is tried only when type equals LookupText(14160) and value contains at
                // least one of four markers. Any other type or value is forwarded unchanged.
                if (type.Equals(LookupText(14160)) && (value.Contains(LookupText(25368)) || value.Contains(LookupText(25418)) || value.Contains(LookupText(25464)) || value.Contains(LookupText(25512))))
                {
                    // With "abc&XYZ", index is 3 and imgdata is "XYZ". With no "&", IndexOf gives
                    // -1, so Substring(0) keeps the whole value.
                    int index = value.IndexOf("&");
                    string imgdata = value.Substring(index + 1);
                    // The branches are tested in order, so a value holding two markers takes the
                    // first match. The marker LookupText(25464) has no branch of its own and keeps
                    // this default file type.
                    string filetype = LookupText(25558);
                    if (value.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                    else if (value.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                    else if (value.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                    // A failed upload throws its own error text, which the catch copies into the
                    // reply, and the card is not updated.
                    UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                    if (imgRes.success)
                    {
                        // The stored value becomes the prefix of image_url after one Replace,
                        // joined to the relative imgurl from the upload.
                        value = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                    }
                    else { throw new Exception(imgRes.error); }
                }

                JObject handleObj = new JObject();
                handleObj.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                handleObj.Add(LookupText(10004), LookupText(25050));
                handleObj.Add(LookupText(1520), type);
                handleObj.Add(LookupText(14254), value);

                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetUpCard(handleObj);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                // Unlike most setters here, this catch copies ex.Message into the reply, so
                // callers see upload and parse errors.
                success = false;
                error = ex.Message;
                MyDebug.debug(LookupText(25702), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// para is a JSON object whose type field picks one of two layouts. After any uploads, the
        /// whole object is saved as one setting under LookupText(25090).
        /// </summary>
        public static string SetBanner(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                JObject parameterObj = JObject.Parse(para);

                // In the first layout the image sits directly at LookupText(14150) on the root
                // object.
                if (parameterObj[LookupText(1520)].ToString().Equals(LookupText(3384)))
                {
                    string img = parameterObj[LookupText(14150)].ToString();

                    // The upload steps match SetCradPara's: the same four markers, the text after
                    // the first "&", and the same file-type choice.
                    if (img.Contains(LookupText(25368)) || img.Contains(LookupText(25418)) || img.Contains(LookupText(25464)) || img.Contains(LookupText(25512)))
                    {
                        int index = img.IndexOf("&");
                        string imgdata = img.Substring(index + 1);
                        string filetype = LookupText(25558);
                        if (img.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                        else if (img.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                        else if (img.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                        UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                        string imgurl = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                        // The image field is overwritten in place, so the later
                        // parameterObj.ToString() serializes the URL instead of the raw data.
                        parameterObj[LookupText(14150)] = imgurl;
                    }
                }
                else if (parameterObj[LookupText(1520)].ToString().Equals(LookupText(14160)))
                {
                    // This layout needs a "data" array with at least three entries, each holding
                    // LookupText(14150). With fewer, the indexer throws and the reply is success
                    // false with an empty error, since this catch does not set error.
                    string banner0img = parameterObj["data"][0][LookupText(14150)].ToString();
                    string banner1img = parameterObj["data"][1][LookupText(14150)].ToString();
                    string banner2img = parameterObj["data"][2][LookupText(14150)].ToString();

                    if (banner0img.Contains(LookupText(25368)) || banner0img.Contains(LookupText(25418)) || banner0img.Contains(LookupText(25464)) || banner0img.Contains(LookupText(25512)))
                    {
                        int index = banner0img.IndexOf("&");
                        string imgdata = banner0img.Substring(index + 1);
                        string filetype = LookupText(25558);
                        if (banner0img.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                        else if (banner0img.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                        else if (banner0img.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                        // Each of the three banners is checked and uploaded on its own, so a
                        // banner already holding a plain URL is left as it is.
                        UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                        string imgurl = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                        parameterObj["data"][0][LookupText(14150)] = imgurl;
                    }

                    if (banner1img.Contains(LookupText(25368)) || banner1img.Contains(LookupText(25418)) || banner1img.Contains(LookupText(25464)) || banner1img.Contains(LookupText(25512)))
                    {
                        int index = banner1img.IndexOf("&");
                        string imgdata = banner1img.Substring(index + 1);
                        string filetype = LookupText(25558);
                        if (banner1img.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                        else if (banner1img.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                        else if (banner1img.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                        UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                        string imgurl = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                        parameterObj["data"][1][LookupText(14150)] = imgurl;
                    }

                    if (banner2img.Contains(LookupText(25368)) || banner2img.Contains(LookupText(25418)) || banner2img.Contains(LookupText(25464)) || banner2img.Contains(LookupText(25512)))
                    {
                        int index = banner2img.IndexOf("&");
                        string imgdata = banner2img.Substring(index + 1);
                        string filetype = LookupText(25558);
                        if (banner2img.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                        else if (banner2img.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                        else if (banner2img.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                        UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                        string imgurl = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                        parameterObj["data"][2][LookupText(14150)] = imgurl;
                    }
                }

                List<SetParameterInfoTypeAndValue> settings = new List<SetParameterInfoTypeAndValue>();

                // Other type values skip both branches, and the object is saved unchanged.
                settings.Add(new SetParameterInfoTypeAndValue
                {
                    key = LookupText(25090),
                    value = parameterObj.ToString()
                });

                SetParameterRquestModel spRMod = new SetParameterRquestModel();
                spRMod.siteid = TalleRel.Common.SystemPara.Siteid;
                spRMod.settings = settings;
                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetParameter(spRMod);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                // Only logs, so any failure, including an upload one, yields success false with an
                // empty error.
                MyDebug.debug(LookupText(25718), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// para must be a JSON object with "key" and "value". Only the "seoappletname" key gets
        /// image handling, and every other key is stored as given.
        /// </summary>
        public static string SetPara(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                JObject parameterObj = JObject.Parse(para);

                if (parameterObj["key"].ToString().Equals("seoappletname"))
                {
                    // For this key, "value" is itself JSON text, so it is parsed again to reach
                    // the LookupText(14952) field.
                    JObject valueObj = JObject.Parse(parameterObj["value"].ToString());
                    string value = valueObj[LookupText(14952)].ToString();

                    // The first test here uses LookupText(25762), while the file-type branches
                    // below still test LookupText(25368).
                    if (value.Contains(LookupText(25762)) || value.Contains(LookupText(25418)) || value.Contains(LookupText(25464)) || value.Contains(LookupText(25512)))
                    {
                        int index = value.IndexOf("&");
                        string imgdata = value.Substring(index + 1);
                        string filetype = LookupText(25558);
                        if (value.Contains(LookupText(25368))) { filetype = LookupText(25570); }
                        else if (value.Contains(LookupText(25418))) { filetype = LookupText(25584); }
                        else if (value.Contains(LookupText(25512))) { filetype = LookupText(25596); }

                        UploadImgResult imgRes = ServiceHelper.UploadImg(filetype, TalleRel.Common.SystemPara.Siteid, imgdata);
                        // A successful upload writes the URL into valueObj and stores it back as
                        // JSON text, keeping "value" a string as the service expects. A failure
                        // throws imgRes.error.
                        if (imgRes.success)
                        {
                            string imgurl = HttpConfigUrl.image_url.Replace(LookupText(25680), LookupText(25690)) + imgRes.imgurl;
                            valueObj[LookupText(14952)] = imgurl;
                            parameterObj["value"] = valueObj.ToString();
                        }
                        else { throw new Exception(imgRes.error); }
                    }
                }

                // The request always holds exactly one setting, built from the possibly rewritten
                // "key" and "value".
                SetParameterRquestModel spRMod = new SetParameterRquestModel();
                spRMod.siteid = TalleRel.Common.SystemPara.Siteid;

                List<SetParameterInfoTypeAndValue> settings = new List<SetParameterInfoTypeAndValue>();

                settings.Add(new SetParameterInfoTypeAndValue
                {
                    key = parameterObj["key"].ToString(),
                    value = parameterObj["value"].ToString()
                });

                spRMod.settings = settings;
                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetParameter(spRMod);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                // ex.Message is returned to the caller, and success stays false.
                error = ex.Message;
                MyDebug.debug(LookupText(25310), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// para must be a JSON array of {key, value} objects, and all of them are sent in one
        /// SetParameter call.
        /// </summary>
        public static string SetParas(string para)
        {
            JObject resObj = new JObject();
            bool success = false;
            string error = "";
            try
            {
                JArray paraObj = JArray.Parse(para);

                SetParameterRquestModel spRMod = new SetParameterRquestModel();
                spRMod.siteid = TalleRel.Common.SystemPara.Siteid;

                List<SetParameterInfoTypeAndValue> settings = new List<SetParameterInfoTypeAndValue>();
                // Entries keep their array order. If any entry lacks "key" or "value", the
                // NullReferenceException aborts the whole batch before anything is sent.
                for (int i = 0; i < paraObj.Count; i++)
                {
                    settings.Add(new SetParameterInfoTypeAndValue
                    {
                        key = paraObj[i]["key"].ToString(),
                        value = paraObj[i]["value"].ToString()
                    });
                }

                // An empty array still sends a request, with an empty settings list.
                spRMod.settings = settings;
                TalleRel.Model.Jsons.SetParameter.SetParaResultModel spresMod = ServiceHelper.SetParameter(spRMod);
                success = spresMod.success;
                error = spresMod.error;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                MyDebug.debug(LookupText(25310), ex);
            }
            resObj.Add("success", success);
            resObj.Add(LookupText(3190), error);
            return resObj.ToString();
        }

        /// <summary>
        /// Passes the numeric id to App.Hashing.CryptoHelper.DecryptString and casts the result to
        /// string. Every field key, marker and file type above that is not a literal comes from
        /// here.
        /// </summary>
        internal static string LookupText(int id)
        {
            return (string)App.Hashing.CryptoHelper.DecryptString(id);
        }
    }
}
