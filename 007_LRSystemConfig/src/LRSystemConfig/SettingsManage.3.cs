/*
 * Sends authorization settings and domain lists to the auth service, and loads the operator
 * dataset from the server. The two JObject methods follow the same path. They parse paramDatas
 * and, for authID "10001", check it against the limits returned by GetAuthData. They then build a
 * payload whose cid is PeldaRio.SITEID and whose content field is passed through TorvoNo.EnString,
 * send it to a SystemPara.LRAuth_URL action, and turn the outcome into a numeric "code".
 * GetOperators requests the operator table with an "sn" header and accepts the body only when the
 * "r" response header starts with "load ok". Every failure is logged through ConfigLog and
 * reported as a code or a null result instead of being thrown.
 */
using System;
using System.Data;
using System.IO;
using NPOI.SS.Format;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        #region 保存授权参数
        /// <summary>
        /// 保存授权参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject LRCAsyn_AuthDataInfo_SaveData(string authID, string paramDatas)
        {
            // retJson only ever holds "code": 0 success, 4 service said failure, 5 empty response,
            // 6 exception, 7 auth lookup failed, 8 too many domains, 9 authorization check failed.
            JObject retJson = new JObject();
            try
            {
                // A paramDatas that is not a JSON object fails this cast and ends as code 6.
                JObject json = (JObject)JsonConvert.DeserializeObject(paramDatas);

                // Only authID "10001" goes through the limit checks; any other ID goes straight to
                // the upload.
                if (authID == "10001")
                {
                    //首先从权限里读取获取配置权限
                    JObject jsondataauth = GetAuthData(authID);

                    // A missing "code" key in the auth data makes ToString throw, which ends as
                    // code 6 rather than 7.
                    if (jsondataauth == null || (jsondataauth["code"].ToString()) != "0")
                    {
                        retJson.Add("code", 7);
                        return retJson;
                    }

                    // Missing or non-numeric settings values throw here and end as code 6.
                    int isopen = Convert.ToInt32(jsondataauth["settings"]["isopen"].ToString());

                    int authcount = Convert.ToInt32(jsondataauth["settings"]["authcount"].ToString());

                    DateTime datatime = LRStringHelper.GetDateTime(jsondataauth["settings"]["authmaxtime"].ToString());

                    int isupgrage = authcount;

                    // All three must hold. For example, isopen 1 and authcount 0 give code 9,
                    // whatever authmaxtime is.
                    bool isdomainend = isopen > 0 && authcount > 0 && LRStringHelper.GetDateCompare(datatime, DateTime.Now);
                    if (!isdomainend)
                    {
                        retJson.Add("code", 9);
                        return retJson;
                    }

                    // Example: groups [{domains:[a,b]},{domains:[c]}] give itotalcou 3. With
                    // authcount 2 that is code 8; with authcount 3 it passes, because equal counts
                    // are allowed.
                    if (isupgrage > 0)
                    {
                        JArray arrgroups = (JArray)JsonConvert.DeserializeObject(json["groups"].ToString());

                        //分组下的站点数量
                        int itotalcou = 0;
                        for (int iavaIndex = 0; iavaIndex < arrgroups.Count; iavaIndex++)
                        {
                            // Each group's "domains" is re-parsed from its string form. A group
                            // without "domains" throws and ends as code 6.
                            itotalcou = itotalcou + ((JArray)JsonConvert.DeserializeObject(arrgroups[iavaIndex]["domains"].ToString())).Count;
                        }

                        if (itotalcou > isupgrage)
                        {
                            retJson.Add("code", 8);
                            return retJson;
                        }
                    }
                    else
                    {
                        JArray arrdomains = (JArray)JsonConvert.DeserializeObject(json["domains"].ToString());
                        if (arrdomains.Count > authcount)
                        {
                            retJson.Add("code", 8);
                            return retJson;
                        }
                    }
                }

                string strSiteId = PeldaRio.SITEID;

                JObject dataJson = new JObject();
                dataJson.Add("cid", strSiteId);

                JObject jsondata = new JObject();
                jsondata.Add("akey", authID);
                // para carries the whole request object re-serialized compactly, not just the
                // groups.
                jsondata.Add("para", JsonConvert.SerializeObject(json, Formatting.None));
                jsondata.Add("host", PeldaRio.SWT_SERVER_HOST);

                // Only the info field goes through TorvoNo.EnString, keyed by the site id; cid
                // stays readable so the service can match the site.
                dataJson.Add("info", TorvoNo.EnString(JsonConvert.SerializeObject(jsondata, Formatting.None), strSiteId, EnumTorvoNoKey.OldSwtKey));

                string url = string.Format("{0}api/open.ashx?action=setpara", SystemPara.LRAuth_URL);

                // A null or empty reply is code 5; a reply without "success" throws in the parse
                // below and becomes code 6.
                string response = HttpTheadUtils.HttpResponse(url, JsonConvert.SerializeObject(dataJson, Formatting.None), false);
                if (!String.IsNullOrEmpty(response))
                {
                    JObject jsonresp = (JObject)JsonConvert.DeserializeObject(response);

                    bool success = Convert.ToBoolean(jsonresp["success"].ToString());

                    if (success)
                    {
                        retJson.Add("code", 0);
                    }
                    else
                    {
                        // The service's "error" text is logged together with the site id and
                        // authID before code 4 is returned.
                        ConfigLog.Log(string.Format("SettingsManage-LRCAsyn_AuthDataInfo_SaveData:{2},strSiteId={0},authID={1}", strSiteId, authID, jsonresp["error"].ToString()));
                        retJson.Add("code", 4);
                    }
                }
                else
                {
                    ConfigLog.Log(string.Format("SettingsManage-LRCAsyn_AuthDataInfo_SaveData:response empty,strSiteId={0},authID={1}", strSiteId, authID));
                    retJson.Add("code", 5);
                }
            }
            catch (System.Exception ex)
            {
                retJson.Add("code", 6);
                ConfigLog.Log("SettingsManage-LRCAsyn_AuthDataInfo_SaveData:" + ex.ToString());
            }

            return retJson;
        }

        #endregion

        #region 获取线路组
        /// <summary>
        /// 获取线路组
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OperatorsDS_Ext GetOperators()
        {
            // Stays null on every failure path, so callers must check for null.
            OperatorsDS_Ext result = null;
            try
            {
                string siteid = String.Empty;
                // Only the first three characters of the site id are sent. A non-empty SITEID
                // shorter than three characters throws in Substring, is logged, and returns null.
                if (PeldaRio.SITEID != "")
                {
                    siteid = PeldaRio.SITEID.Substring(0, 3);
                }

                HttpHandler http = new HttpHandler();
                http.SetMethod(2);
                http.SetCompress(true);
                http.AddHeader("sn", PeldaRio.SN);

                // The query is built from the timestamp, siteid and act=load on top of
                // SWT_SERVER_HOST.
                string url = PeldaRio.SWT_SERVER_HOST + "oc/OperatorTB.aspx?a=1" + LRStringHelper.GetTimeStamp();
                url = url + "&siteid=" + siteid + "&act=load";
                StreamReader sr = http.Get(url);
                // On a transport error the method returns null before any header is read.
                if (http.IsError())
                {
                    ConfigLog.Log("SettingsManage-GetOperators:ErrorMsg=" + http.ErrorMsg);
                    return result;
                }

                string r = http.ResponseHeaders.Get("r");
                // The "r" header must start with "load ok". A missing header leaves r null, so
                // IndexOf throws, which is caught, and null is returned.
                bool isok = r.IndexOf("load ok") == 0;
                if (isok)
                {
                    Stream streamresponse = http.GetStream(sr, false);
                    result = new OperatorsDS_Ext();
                    // The response stream is read as XML into the new dataset, and AcceptChanges
                    // then marks the loaded rows as unchanged.
                    result.ReadXml(streamresponse);
                    streamresponse.Close();
                    result.AcceptChanges();
                }
                else
                {
                    ConfigLog.Log("SettingsManage-GetOperators:r=" + r);
                }
            }
            catch (System.Exception ex)
            {
                ConfigLog.Log("SettingsManage-GetOperators:" + ex.ToString());
            }

            return result;
        }
        #endregion

        #region 设置授权域名
        /// <summary>
        /// 设置授权域名
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JObject SetAuthData(string authID, string paramDatas)
        {
            // Uses the same code scheme as LRCAsyn_AuthDataInfo_SaveData: 0, 4, 5, 6, 7, 8, 9.
            JObject retJson = new JObject();
            try
            {
                JObject json = (JObject)JsonConvert.DeserializeObject(paramDatas);

                // Same authorization gate as the save method, but here the limit is checked
                // against the "hosts" array.
                if (authID == "10001")
                {
                    JObject jsondataauth = GetAuthData(authID);

                    if (jsondataauth == null || (jsondataauth["code"].ToString()) != "0")
                    {
                        retJson.Add("code", 7);
                        return retJson;
                    }

                    int isopen = Convert.ToInt32(jsondataauth["settings"]["isopen"].ToString());

                    int authcount = Convert.ToInt32(jsondataauth["settings"]["authcount"].ToString());

                    DateTime datatime = LRStringHelper.GetDateTime(jsondataauth["settings"]["authmaxtime"].ToString());

                    bool isdomainend = isopen > 0 && authcount > 0 && LRStringHelper.GetDateCompare(datatime, DateTime.Now);
                    if (!isdomainend)
                    {
                        retJson.Add("code", 9);
                        return retJson;
                    }

                    if (authcount > 0)
                    {
                        // Example: four hosts with authcount 3 give code 8; three hosts pass.
                        JArray arrdomains = (JArray)JsonConvert.DeserializeObject(json["hosts"].ToString());
                        if (arrdomains.Count > authcount)
                        {
                            retJson.Add("code", 8);
                            return retJson;
                        }
                    }
                }

                string strSiteId = PeldaRio.SITEID;

                JObject dataJson = new JObject();
                dataJson.Add("cid", strSiteId);

                // "hosts" is parsed for every authID. A request without it throws and ends as code
                // 6. Only this array is uploaded, not the rest of paramDatas.
                JArray arr = (JArray)JsonConvert.DeserializeObject(json["hosts"].ToString());

                // The compact hosts array is passed through TorvoNo.EnString with the site id and
                // OldSwtKey, the same way as info in the save method.
                dataJson.Add("hosts", TorvoNo.EnString(JsonConvert.SerializeObject(arr, Formatting.None), strSiteId, EnumTorvoNoKey.OldSwtKey));

                string url = string.Format("{0}api/open.ashx?action=savedomains", SystemPara.LRAuth_URL);

                // The reply is handled like the save method's: empty gives 5, success false is
                // logged and gives 4.
                string response = HttpTheadUtils.HttpResponse(url, JsonConvert.SerializeObject(dataJson, Formatting.None), false);
                if (!String.IsNullOrEmpty(response))
                {
                    JObject jsonresp = (JObject)JsonConvert.DeserializeObject(response);

                    bool success = Convert.ToBoolean(jsonresp["success"].ToString());

                    if (success)
                    {
                        retJson.Add("code", 0);
                    }
                    else
                    {
                        ConfigLog.Log(string.Format("SettingsManage-SetAuthData:{2},strSiteId={0},authID={1}", strSiteId, authID, jsonresp["error"].ToString()));
                        retJson.Add("code", 4);
                    }
                }
                else
                {
                    ConfigLog.Log(string.Format("SettingsManage-SetAuthData:response empty,strSiteId={0},authID={1}", strSiteId, authID));
                    retJson.Add("code", 5);
                }
            }
            catch (System.Exception ex)
            {
                retJson.Add("code", 6);
                ConfigLog.Log("SettingsManage-SetAuthData:" + ex.ToString());
            }
            // Every path leaves exactly one "code" entry before returning.
            return retJson;
        }

        #endregion
    }
}
