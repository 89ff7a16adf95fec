/*
 * Queries an OAuth web service and a local authorization source, and turns each answer into a
 * JObject whose numeric "code" tells the caller what happened. The two OAuth methods send a POST
 * through HttpHandler with an action name plus the SITEID, USERID and SN values from PeldaRio,
 * parse the JSON reply and copy its Data (and for bindings also Other) into the result.
 * GetAuthData instead parses the text from Function.GetAuthString and flattens the first list
 * entry into a settings object. Any exception raised inside a method's try block is logged and
 * reported as code 6 instead of being thrown.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace LRSystemConfig
{
    public partial class SettingsManage
    {
        #region OAuth
        /// <summary>
        /// 获取OAuth操作记录
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject OAuthGetBindLogs()
        {
            // The result's code is 0 on success, 3 when the HTTP call reports an error, 4 when the
            // reply is not a JSON object, 5 when the service marks the reply as an error, and 6
            // when an exception is caught; only code 0 can carry Logs.
            JObject rtn = new JObject();

            try
            {
                HttpHandler handler = new HttpHandler();
                handler.SetTimeOut(2);
                handler.IsPost = true;
                string url = SystemPara.OAuth_URL + "API/Bind.ashx?";
                // The current tick count is appended so that every request URL differs from the
                // one before.
                url = url + "&_t=" + DateTime.Now.Ticks.ToString();
                handler.AddPara("act", "getbindslog");
                handler.AddPara("siteid", PeldaRio.SITEID);
                handler.AddPara("oname", PeldaRio.USERID);
                handler.AddPara("sn", PeldaRio.SN);

                string json = handler.GetContent(url);
                // The error state is read after GetContent returns, so the body in json is used
                // only when the handler reports no error.
                bool isError = handler.IsError();
                if (!isError)
                {
                    JObject data = JsonConvert.DeserializeObject(json) as JObject;

                    if (data != null)
                    {
                        // A reply with no IsError field counts as success; only an IsError value
                        // that converts to true leads to the error branch.
                        bool isOK = (data["IsError"] == null || data["IsError"].ToBool() == false);
                        if (isOK)
                        {
                            rtn["code"] = 0;
                            // Code 0 is set before Data is checked, so a successful reply without
                            // Data gives code 0 and no Logs key.
                            bool hasData = data["Data"] != null;
                            if (hasData)
                            {
                                // The cast uses "as", so a Data value that is not an array does
                                // not throw here.
                                JArray arr = data["Data"] as JArray;
                                rtn["Logs"] = arr;
                            }
                        }
                        else
                        {
                            Log.log("SettingsManage-OAuthGetBindLogs:json=" + json);
                            rtn["code"] = 5;
                            // The service's Message is passed on when it has text; otherwise msg
                            // is an empty string.
                            rtn["msg"] = !string.IsNullOrEmpty(data["Message"].ToString()) ? data["Message"] : "";
                        }
                    }
                    else
                    {
                        // The body parsed, but not into a JSON object, for example a bare array or
                        // a plain value.
                        rtn["code"] = 4;
                    }
                }
                else
                {
                    Log.log("SettingsManage-OAuthGetBindLogs:ErrorMsg=" + handler.ErrorMsg);
                    rtn["code"] = 3;
                }
            }
            catch (Exception e)
            {
                rtn["code"] = 6;
                Log.log("SettingsManage-OAuthGetBindLogs:" + e.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// 获取OAuth配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject OAuthGetBinds()
        {
            // This method uses the same code values as OAuthGetBindLogs, with Binds and Other in
            // place of Logs.
            JObject rtn = new JObject();
            try
            {
                HttpHandler handler = new HttpHandler();
                handler.SetTimeOut(2);
                handler.IsPost = true;
                string url = SystemPara.OAuth_URL + "API/Bind.ashx?";
                // Here the tick parameter follows the "?" directly, without a leading "&".
                url = url + "_t=" + DateTime.Now.Ticks.ToString();
                handler.AddPara("act", "getbinds");
                handler.AddPara("siteid", PeldaRio.SITEID);
                handler.AddPara("oname", PeldaRio.USERID);
                handler.AddPara("sn", PeldaRio.SN);

                string json = handler.GetContent(url);
                bool isError = handler.IsError();
                if (!isError)
                {
                    JObject data = JsonConvert.DeserializeObject(json) as JObject;

                    if (data != null)
                    {
                        bool isOK = (data["IsError"] == null || data["IsError"].ToBool() == false);
                        if (isOK)
                        {
                            rtn["code"] = 0;
                            bool hasData = data["Data"] != null;
                            if (hasData)
                            {
                                JArray arr = data["Data"] as JArray;
                                rtn["Binds"] = arr;
                            }
                            // Other is copied whatever happened with Data, so a successful result
                            // may hold Binds, Other, both or neither.
                            bool hasOther = data["Other"] != null;
                            if (hasOther)
                            {
                                JObject other = data["Other"] as JObject;
                                rtn["Other"] = other;
                            }
                        }
                        else
                        {
                            Log.log("SettingsManage-OAuthGetBinds:json=" + json);
                            rtn["code"] = 5;
                            rtn["msg"] = !string.IsNullOrEmpty(data["Message"].ToString()) ? data["Message"] : "";
                        }
                    }
                    else
                    {
                        rtn["code"] = 4;
                    }
                }
                else
                {
                    Log.log("SettingsManage-OAuthGetBinds:ErrorMsg=" + handler.ErrorMsg);
                    rtn["code"] = 3;
                }
            }
            catch (Exception e)
            {
                rtn["code"] = 6;
                Log.log("SettingsManage-OAuthGetBinds:" + e.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// 获取授权配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetAuthData(string authID)
        {
            // The code is 0 with a settings object, 9 when the auth text parses to null, success
            // is false or the list is empty, and 6 when an exception is caught.
            JObject rtn = new JObject();

            try
            {
                JObject auth = (JObject)Function.GetUnformattedJson(Function.GetAuthString(authID));

                if (auth != null)
                {
                    bool success = auth["success"].ToBool();
                    if (success)
                    {
                        // The list field holds JSON text of its own, so it is parsed a second time
                        // into an array.
                        JArray list = (JArray)Function.GetUnformattedJson(auth["list"].ToString());
                        bool hasData = list.Count > 0;
                        if (hasData)
                        {
                            JObject tmp;
                            JObject settings = new JObject();

                            // Only the first list entry is read. Its fields are stored as strings
                            // under new names, so "count" becomes "authcount" and "maxtime"
                            // becomes "authmaxtime".
                            tmp = (JObject)Function.GetUnformattedJson(list[0].ToString());
                            settings["isopen"] = tmp["isopen"].ToString();
                            settings["authcount"] = tmp["count"].ToString();
                            settings["authmaxtime"] = tmp["maxtime"].ToString();
                            settings["authother"] = tmp["other"].ToString();

                            // A domains value is added only for authID "10001"; for any other ID
                            // the settings hold just the four fields above.
                            if (authID == "10001")
                            {
                                JArray domainList = new JArray();
                                // An empty domains text leaves domainList empty, which makes the
                                // joined value "".
                                if (!string.IsNullOrEmpty(tmp["domains"].ToString()))
                                {
                                    domainList = (JArray)Function.GetUnformattedJson(tmp["domains"].ToString());
                                }
                                string domains = "";
                                // The entries are joined with commas, so ["a.com","b.com"] gives
                                // "a.com,b.com".
                                for (int i = 0; i < domainList.Count; i++)
                                {
                                    if (!string.IsNullOrEmpty(domains))
                                    {
                                        domains += ",";
                                    }
                                    domains += domainList[i].ToString();
                                }
                                settings["domains"] = domains;
                            }

                            rtn["settings"] = settings;
                            rtn["code"] = 0;
                        }
                        else
                        {
                            rtn["code"] = 9;
                        }
                    }
                    else
                    {
                        rtn["code"] = 9;
                    }
                }
                else
                {
                    rtn["code"] = 9;
                }
            }
            catch (Exception e)
            {
                rtn["code"] = 6;
                Log.log("SettingsManage-GetAuthData:" + e.ToString());
            }

            return rtn;
        }
        #endregion
    }
}
