/*
 * Sends requests to a server at AsApplication.WechatServerUrl and to an archives host at
 * PublicData.SwtArchivesHost, then turns the replies into SetParaResultModel objects, booleans or
 * strings. Every call reads SiteID, UserID and SN from PublicData when it runs, so those must be
 * set before any method here is used. The three action methods and UploadFile share one pattern:
 * build a URL, post, deserialize, and on an exception log it and report the message through
 * errmsg. UpdateVisitorArchives writes to the archives host and, on success, forwards part of the
 * same data through LrclientAPI. Errors are logged through ErrorLog and returned to the caller,
 * never rethrown.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviNo.Codes.Model;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 服务器端提供接口的调用
    /// </summary>
    public class ServiceHelper
    {
        #region 微信服务器管理接口（webservice.WxBiz.cs）相关

        /// <summary>
        /// 添加应用企业号接口
        /// </summary>
        public static SetParaResultModel WXBizBindingAPI(string action, JObject joPara)
        {
            // Stays null when action is empty, so that branch returns null to the caller; every
            // other path returns a non-null model.
            SetParaResultModel spr = null;

            try
            {
                if (!string.IsNullOrEmpty(action))
                {
                    // LrclientAPI and AutoReplayAPI build the same URL layout, so the action value
                    // alone selects what the handler does.
                    string url = AsApplication.WechatServerUrl + "/Webhttp/MyHandler.ashx?action=" + action + "&siteid=" + PublicData.SiteID + "&appid=" + PublicData.UserID + "&sn=" + PublicData.SN;

                    // JObject.ToString() writes indented JSON, unlike the SerializeObject calls in
                    // the two methods below; a null joPara throws here and ends in the catch
                    // block.
                    string s = (string)HttpUtil.SendHttpPost(url, joPara.ToString());

                    // An empty reply or the JSON literal null makes DeserializeObject return null,
                    // and the method then falls through to return a fresh empty model.
                    spr = Newtonsoft.Json.JsonConvert.DeserializeObject<SetParaResultModel>(s);
                }
                else
                {
                    return spr;
                }
            }
            catch (Exception ex)
            {
                // The action name goes into the log so a failure can be tied to the request that
                // caused it.
                ErrorLog.AddErrorLog(ex, "出错位置\r" + action);
                if (spr == null)
                    spr = new SetParaResultModel();
                spr.errmsg = ex.Message;
            }
            if (spr != null)
                return spr;
            else
                return new SetParaResultModel();
        }

        #endregion

        #region 服务器管理接口（worker.lrclient.cs）相关

        /// <summary>
        /// 访客平台接口
        /// </summary>
        public static SetParaResultModel LrclientAPI(string action, JObject joPara)
        {
            SetParaResultModel spr = null;

            try
            {
                if (!string.IsNullOrEmpty(action))
                {
                    string url = AsApplication.WechatServerUrl + "/Webhttp/MyHandler.ashx?action=" + action + "&siteid=" + PublicData.SiteID + "&appid=" + PublicData.UserID + "&sn=" + PublicData.SN;

                    // SerializeObject on a JObject uses Formatting.None and gives compact JSON; a
                    // null joPara becomes the text null instead of throwing.
                    string s = (string)HttpUtil.SendHttpPost(url, Newtonsoft.Json.JsonConvert.SerializeObject(joPara));
                    spr = Newtonsoft.Json.JsonConvert.DeserializeObject<SetParaResultModel>(s);
                }
                else
                {
                    return spr;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "出错位置\r" + action);
                if (spr == null)
                    spr = new SetParaResultModel();
                spr.errmsg = ex.Message;
            }
            if (spr != null)
                return spr;
            else
                return new SetParaResultModel();
        }

        #endregion

        #region 微信自动回复管理接口（webservice.WxAutoReplay.cs）相关

        /// <summary>
        /// 微信自动回复管理API
        /// </summary>
        public static SetParaResultModel AutoReplayAPI(string action, JObject joPara)
        {
            SetParaResultModel spr = null;
            try
            {
                if (!string.IsNullOrEmpty(action))
                {
                    string url = AsApplication.WechatServerUrl + "/Webhttp/MyHandler.ashx?action=" + action + "&siteid=" + PublicData.SiteID + "&appid=" + PublicData.UserID + "&sn=" + PublicData.SN;
                    // Same request shape as LrclientAPI; only the purpose of the action differs.
                    string s = (string)HttpUtil.SendHttpPost(url, Newtonsoft.Json.JsonConvert.SerializeObject(joPara));
                    spr = Newtonsoft.Json.JsonConvert.DeserializeObject<SetParaResultModel>(s);
                }
                else
                {
                    return spr;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "出错位置\r" + action);
                if (spr == null)
                    spr = new SetParaResultModel();
                spr.errmsg = ex.Message;
            }
            if (spr != null)
                return spr;
            else
                return new SetParaResultModel();
        }

        #endregion

        #region 微信服务器文件上传


        /// <summary>
        /// 文件上传
        /// </summary>
        public static SetParaResultModel UploadFile(string filepath, string appid = "")
        {
            SetParaResultModel spr = null;

            try
            {
                if (!string.IsNullOrEmpty(filepath))
                {
                    // The file endpoint takes no action value; the appid argument is sent as
                    // fromappid, while the appid query parameter still carries PublicData.UserID.
                    string url = AsApplication.WechatServerUrl + "/Webhttp/File.ashx?siteid=" + PublicData.SiteID + "&appid=" + PublicData.UserID + "&sn=" + PublicData.SN + "&fromappid=" + appid;
                    // An empty filepath skips this call entirely and the method returns null.
                    string s = (string)HttpUtil.PostFile(url, filepath);
                    spr = Newtonsoft.Json.JsonConvert.DeserializeObject<SetParaResultModel>(s);
                }
                else
                {
                    return spr;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "上传文件接口调用失败");
                if (spr == null)
                    spr = new SetParaResultModel();
                spr.errmsg = ex.Message;
            }
            if (spr != null)
                return spr;
            else
                return new SetParaResultModel();
        }



        #endregion 

        #region 访客资料相关


        /// <summary>
        /// Returns true only when the archives host answers with data equal to "ok"; in every other
        /// case errormsg holds the reason and the result is false.
        /// </summary>
        public static bool UpdateVisitorArchives(string args, out string errormsg)
        {
            bool isok = false;
            errormsg = "";
            try
            {
                // args must be JSON that matches ModVisitorsItem; malformed text throws and is
                // reported through the catch block, while a JSON null gives a null item.
                ModVisitorsItem item = Newtonsoft.Json.JsonConvert.DeserializeObject<ModVisitorsItem>(args);
                if (item == null)
                {
                    errormsg = "参数错误！";
                    return isok;
                }

                string json = "";
                JObject job = null;

                string posturl = PublicData.SwtArchivesHost + @"/archives";
                string paraArchives = "UpdateVisitorArchives";

                JObject joexp = new JObject();
                joexp.Add("userid", PublicData.UserID);
                joexp.Add("sn", PublicData.SN);
                joexp.Add("siteid", PublicData.SiteID);
                joexp.Add("id", item.ID);
                joexp.Add("name", item.Name);
                joexp.Add("apptype", item.AppType);
                joexp.Add("mobile", item.Mobile);
                joexp.Add("wxcode", item.WxCode);
                joexp.Add("guishuoperator", item.GuishuOperator);
                joexp.Add("remark", item.Remark);
                joexp.Add("qq", item.QQ);
                joexp.Add("email", item.Email);
                joexp.Add("tags", item.Tags);
                joexp.Add("age", item.Age);
                joexp.Add("sex", item.Sex);
                joexp.Add("adress", item.Adress);
                // addusername repeats PublicData.UserID rather than taking a value from the item.
                joexp.Add("addusername", PublicData.UserID);
                joexp.Add("visitortype", item.VisitorType);

                JObject jopost = new JObject();
                jopost.Add("action", paraArchives);
                // The payload is flattened to one-line JSON and passed through TorvoNo.EnString
                // with the action name and the ArchivesServer key; the result travels as info next
                // to the plain action.
                jopost.Add("info", TorvoNo.EnString(joexp.ToString(Newtonsoft.Json.Formatting.None), paraArchives, EnumTorvoNoKey.ArchivesServer));
                json = jopost.ToString(Newtonsoft.Json.Formatting.None);

                string ds = (string)HttpUtil.SendHttpPost(posturl, json);
                if (string.IsNullOrEmpty(ds))
                {
                    errormsg = "未知错误！";
                }
                job = JObject.Parse(ds);
                // Success is the string "ok" under data; any other value takes the branch below,
                // and a missing data key takes the outer else.
                if (job != null && job.ContainsKey("data"))
                {
                    if (LrExtend.ToObjectString(job["data"]) == "ok")
                    {
                        // Once the archive update succeeds, a subset of the same fields is
                        // forwarded through LrclientAPI; that call's result is not checked, so
                        // isok becomes true whatever it returns.
                        JObject joclient = new JObject();
                        joclient.Add("appid", item.Appid);
                        joclient.Add(LookupText(13400), item.ID);
                        joclient.Add(LookupText(15472), item.Name);
                        joclient.Add("wxcode", item.WxCode);
                        joclient.Add(LookupText(15512), item.Mobile);
                        joclient.Add(LookupText(15538), item.GuishuOperator);
                        joclient.Add("visitortype", item.VisitorType);
                        joclient.Add("remark", item.Remark);
                        joclient.Add("tags", item.Tags);
                        LrclientAPI(LookupText(21598), joclient);
                        isok = true;
                    }
                    else
                    {
                        errormsg = "归档文件配置有误！";
                        // The log line joins the site id, the visitor id and the raw reply so a
                        // rejected update can be traced.
                        ErrorLog.AddLog(LookupText(21650) + PublicData.SiteID + LookupText(17644) + item.ID + LookupText(17644) + ds);
                    }
                }
                else
                {
                    errormsg = "归档文件配置有误！";
                    ErrorLog.AddLog(LookupText(21698) + PublicData.SiteID + LookupText(17644) + item.ID + LookupText(17644) + ds);
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "UpdateVistorArc调用Web请求出错");
            }

            return isok;
        }

        /// <summary>
        /// Returns the archive text for visitorid, or an empty string when the request, the status
        /// check or decoding fails.
        /// </summary>
        public static string GetVisitorArchives(string visitorid)
        {
            string json = "";
            try
            {
                int i = 0;
                string siteid;
                string ds;
                string posturl = PublicData.SwtArchivesHost + @"/archives";
                // Retries while the reply is empty. Trace: attempts with i = 0, 1 and 2 fail and
                // increment, and the attempt with i = 3 breaks whatever it gets, so at most four
                // posts are made.
                while (true)
                {
                    // SiteID is read again on every attempt, and the value from the last attempt
                    // is the one used to decode the reply and to write the log.
                    siteid = PublicData.SiteID;
                    // apptype is always sent as 7 for this lookup.
                    int num = 7;

                    JObject joexp = new JObject();
                    joexp.Add("userid", PublicData.UserID);
                    joexp.Add("sn", PublicData.SN);
                    joexp.Add("siteid", siteid);
                    joexp.Add("id", visitorid);
                    joexp.Add("apptype", num);

                    JObject jopost = new JObject();
                    jopost.Add("action", "GetVisitorArchives");
                    jopost.Add("info", TorvoNo.EnString(joexp.ToString(Newtonsoft.Json.Formatting.None), "GetVisitorArchives", EnumTorvoNoKey.ArchivesServer));

                    ds = (string)HttpUtil.SendHttpPost(posturl, jopost.ToString(Newtonsoft.Json.Formatting.None));
                    if (!string.IsNullOrEmpty(ds) || i > 2)
                        break;
                    i++;
                }

                JObject job = JObject.Parse(ds);
                // Unlike UpdateVisitorArchives, success here means data equal to the number 0;
                // info then holds the payload, which TorvoNo.DeStringNew turns back into text
                // using siteid and the ArchivesServer key.
                if (job != null && job.ContainsKey("data") && LrExtend.ToInt(job["data"]) == 0)
                {
                    json = TorvoNo.DeStringNew(LrExtend.ToObjectString(job["info"]), siteid, EnumTorvoNoKey.ArchivesServer);
                }
                else
                {
                    ErrorLog.AddLog(LookupText(21884) + siteid + LookupText(17644) + visitorid + LookupText(17644) + ds);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from parsing a reply that stayed empty after the
                // retries, leaves json as the empty string.
                ErrorLog.AddErrorLog(ex, "UpdateVistorArc调用Web请求出错");
            }
            return json;
        }

        #endregion

        /// <summary>
        /// Fetches a string by numeric id from StringResources; the as cast yields null when the
        /// stored value is not a string.
        /// </summary>
        private static string LookupText(int id)
        {
            return StringResources.iJpI4wKokP(id) as string;
        }
    }
}
