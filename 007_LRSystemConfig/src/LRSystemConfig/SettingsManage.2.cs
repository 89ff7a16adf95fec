/*
 * Sends authorization-binding edits and deletions to the OAuth service's Bind.ashx endpoint, and
 * fetches settings for an authorization id from the LRAuth service's open.ashx endpoint. Each
 * outcome becomes a JObject whose "code" holds an EnumOresultCode name. The two bind methods build
 * an HttpHandler post with the same act, siteid, oname and sn fields and read an IsError/Message
 * reply. The settings getter sends a cid plus a TorvoNo.EnString-wrapped info field through
 * PostData and reads a success/info/error reply. Each method catches any exception and returns
 * code "error" rather than throwing, so callers must inspect the code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.Formula.Functions;
using NPOI.Util;
using System;
using System.Security.Policy;

namespace LRSystemConfig
{
    /// <summary>
    /// 设置管理
    /// </summary>
    public partial class SettingsManage
    {
        /// <summary>
        /// 编辑授权绑定信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public JObject OAuthEditBind(JArray list)
        {
            // Result returned on every path: code is one of fail, dataerror, ok, serverprocessfail
            // or error, and msg is set only when the server itself reports an error.
            JObject r = new JObject();
            try
            {
                HttpHandler p = new HttpHandler();
                p.ReTry = 2;
                p.Ajax = true;
                // The whole binding array goes as one compact JSON string in the jdata field, so
                // every edit in the list travels in a single request.
                p.PostInfo.Add("jdata", list.ToString(Formatting.None));

                string BindURL = SystemPara.OAuth_URL + "API/Bind.ashx?";
                // Appending the current tick count as _t makes each request URL differ, the usual
                // cache-busting query value.
                BindURL = BindURL + "_t=" + DateTime.Now.Ticks.ToString();

                // act selects the operation on the shared Bind.ashx endpoint; siteid, oname and sn
                // come from PeldaRio and are sent the same way by OAuthDelBind.
                p.PostInfo.Add("act", "editbind");
                p.PostInfo.Add("siteid", PeldaRio.SITEID);
                p.PostInfo.Add("oname", PeldaRio.USERID);
                p.PostInfo.Add("sn", PeldaRio.SN);

                string respons = p.HttpPost(BindURL);
                //如果有错误直接返回错误内容
                if (p.IsError())
                {
                    // A failure reported by the handler yields code fail, and the response body is
                    // never parsed.
                    TorvoNo.R("SettingsManage-OAuthEditBind:ErrorMsg=" + p.ErrorMsg);
                    r["code"] = EnumOresultCode.fail.ToString();
                }
                else
                {
                    // The reply must be a JSON object; a JSON array or scalar makes the as-cast
                    // give null, reported as dataerror, while unparsable text throws and ends in
                    // the catch block.
                    JObject m = JsonConvert.DeserializeObject(respons) as JObject;
                    bool b = m == null;
                    if (b)
                    {
                        r["code"] = EnumOresultCode.dataerror.ToString();
                    }
                    else
                    {
                        // Success is the negation of the server's IsError flag: {"IsError":false}
                        // gives code ok, while {"IsError":true,"Message":"x"} gives
                        // serverprocessfail with msg "x". An absent IsError converts to false and
                        // so counts as success.
                        bool ret = !Convert.ToBoolean(m["IsError"]);
                        if (ret == true)
                        {
                            r["code"] = EnumOresultCode.ok.ToString();
                        }
                        else
                        {
                            TorvoNo.R("SettingsManage-OAuthEditBind:json=" + respons);
                            r["code"] = EnumOresultCode.serverprocessfail.ToString();
                            r["msg"] = m["Message"].ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while posting or reading the reply becomes code error
                // instead of propagating to the caller.
                r["code"] = EnumOresultCode.error.ToString();
                TorvoNo.R("SettingsManage-OAuthEditBind:" + ex.ToString());
            }
            return r;
        }

        /// <summary>
        /// 删除授权绑定信息
        /// </summary>
        /// <param name="bindid"></param>
        /// <returns></returns>
        public JObject OAuthDelBind(string bindid)
        {
            JObject r = new JObject();
            try
            {
                HttpHandler p = new HttpHandler();
                p.ReTry = 2;
                p.Ajax = true;
                // Only the bindid is sent as payload; request building and reply handling
                // otherwise follow OAuthEditBind.
                p.PostInfo.Add("bindid", bindid);

                string BindURL = SystemPara.OAuth_URL + "API/Bind.ashx?";
                BindURL = BindURL + "_t=" + DateTime.Now.Ticks.ToString();

                p.PostInfo.Add("act", "delbind");
                p.PostInfo.Add("siteid", PeldaRio.SITEID);
                p.PostInfo.Add("oname", PeldaRio.USERID);
                p.PostInfo.Add("sn", PeldaRio.SN);

                string resopns = p.HttpPost(BindURL);
                //如果有错误直接返回错误内容
                if (p.IsError())
                {
                    TorvoNo.R("SettingsManage-OAuthDelBind:ErrorMsg=" + p.ErrorMsg);
                    r["code"] = EnumOresultCode.fail.ToString();
                }
                else
                {
                    JObject m = JsonConvert.DeserializeObject(resopns) as JObject;
                    bool b = m == null;
                    if (b)
                    {
                        r["code"] = EnumOresultCode.dataerror.ToString();
                    }
                    else
                    {
                        bool ret = !Convert.ToBoolean(m["IsError"]);
                        if (ret == true)
                        {
                            r["code"] = EnumOresultCode.ok.ToString();
                            // On success the deleted id is echoed back in data, which
                            // OAuthEditBind does not do.
                            r["data"] = bindid;
                        }
                        else
                        {
                            TorvoNo.R("SettingsManage-OAuthDelBind:json=" + resopns);
                            r["code"] = EnumOresultCode.serverprocessfail.ToString();
                            r["msg"] = m["Message"].ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                r["code"] = EnumOresultCode.error.ToString();
                TorvoNo.R("SettingsManage-OAuthDelBind:" + ex.ToString());
            }
            return r;
        }

        /// <summary>
        /// 登录系统-根据授权id获取参数
        /// </summary>
        /// <param name="authID"></param>
        /// <returns></returns>
        public JObject LRCAsyn_AuthDataInfo_GetData(string authID)
        {
            // Codes map differently from the bind methods: an empty reply gives serverprocessfail,
            // success false gives dataerror, empty info gives fail.
            JObject r = new JObject();
            try
            {
                string strSiteId = Convert.ToString(PeldaRio.SITEID);
                JObject objData = new JObject();
                objData["cid"] = strSiteId;
                JObject objKey = new JObject();
                objKey["akey"] = authID;
                // cid carries the site id as is, while the akey object is passed to
                // TorvoNo.EnString with the same site id and OldSwtKey, and that result is sent as
                // info.
                objData["info"] = TorvoNo.EnString(objKey.ToString(Formatting.None), strSiteId, EnumTorvoNoKey.OldSwtKey);
                string url = $"{SystemPara.LRAuth_URL}api/open.ashx?action=getpara";
                string strResponse = PostData(url, objData.ToString(Formatting.None), false);
                // A null or empty reply from PostData is treated as serverprocessfail without
                // parsing.
                if (!string.IsNullOrEmpty(strResponse))
                {
                    JObject objResponse = JObject.Parse(strResponse);
                    // success is read as text and converted, so it must be present and read true
                    // or false; otherwise the exception leads to code error.
                    bool blSuccess = Convert.ToBoolean(objResponse["success"].ToString());
                    if (blSuccess)
                    {
                        // info is itself a JSON string and is parsed a second time; its val field
                        // is yet another JSON string holding the settings object.
                        string strContent = objResponse["info"].ToString();
                        if (!string.IsNullOrEmpty(strContent))
                        {
                            JObject objInfo = JObject.Parse(strContent);
                            if (objInfo != null)
                            {
                                r["code"] = EnumOresultCode.ok.ToString();
                                // An empty val still yields code ok, but with settings set to an
                                // empty string instead of an object, so callers must check its
                                // type before use.
                                bool ret = !string.IsNullOrEmpty(objInfo["val"].ToString());
                                if (ret == true)
                                {
                                    // A non-empty val must parse as a JSON object; a JSON array
                                    // there throws and ends in code error.
                                    r["settings"] = JObject.Parse(objInfo["val"].ToString());
                                }
                                else
                                {
                                    r["settings"] = "";
                                }
                            }
                            else
                            {
                                TorvoNo.R($"SettingsManage-LRCAsyn_AuthDataInfo_GetData: JObject.Parse Data is null,strSiteId={strSiteId},authID={authID}");
                                r["code"] = EnumOresultCode.empty.ToString();
                            }
                        }
                        else
                        {
                            TorvoNo.R($"SettingsManage-LRCAsyn_AuthDataInfo_GetData: no data,strSiteId={strSiteId},authID={authID}");
                            r["code"] = EnumOresultCode.fail.ToString();
                        }
                    }
                    else
                    {
                        TorvoNo.R($"SettingsManage-LRCAsyn_AuthDataInfo_GetData:{objResponse["error"].ToString()},strSiteId={strSiteId},authID={authID}");
                        r["code"] = EnumOresultCode.dataerror.ToString();
                    }
                }
                else
                {
                    TorvoNo.R($"SettingsManage-LRCAsyn_AuthDataInfo_GetData:response empty,strSiteId={strSiteId},authID={authID}");
                    r["code"] = EnumOresultCode.serverprocessfail.ToString();
                }

            }
            catch (Exception ex)
            {
                r["code"] = EnumOresultCode.error.ToString();
                TorvoNo.R("SettingsManage-LRCAsyn_AuthDataInfo_GetData:" + ex.ToString());

            }
            return r;
        }
    }
}
