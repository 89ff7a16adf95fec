/*
 * Exposes a settings object to the embedded Chromium page and answers the page's requests for
 * settings values. The constructor binds JavaScript function names to handlers, and one handler
 * passes the page's JSON argument to a thread-pool worker. The worker splits the requested items
 * into ones read from stored settings and one read from a remote service. It gathers their values
 * into a single object keyed by item id and calls back into the page with either that result or an
 * error script. The only state used across these methods is the parent form, through which the
 * worker reaches the browser frame for its callback.
 */
using System;
using System.Collections.Generic;
using ObviNor.Common;
using ObviNor.Model;
using Chromium;
using Chromium.Remote;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using Chromium.Event;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Net.HtmlUI.ChromiumCore;
namespace ObviNor.BusinessLogic
{
    public partial class Settings : JSObject
    {
        /// <summary>
        /// Initialization and object registration run before any binding. Each of the twelve
        /// JavaScript names, some of them taken from resource strings, is wired to the handler
        /// beside it. The parent form is stored before the bindings because the worker later
        /// reaches the browser through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Settings(frmMain parentForm)
        {
            EnsureInitialized();
            InitializeObject(this);
            this.ParentForm = parentForm;
            SubscribeExecute(BindJsFunction(this, GetResourceString(4702)), new CfrV8HandlerExecuteEventHandler(HandleSaveRequest));
            SubscribeExecute(BindJsFunction(this, "saveArea"), new CfrV8HandlerExecuteEventHandler(HandleGetSettings2));
            SubscribeExecute(BindJsFunction(this, "loadServiceSettings"), new CfrV8HandlerExecuteEventHandler(ProcessSettingsCall));
            SubscribeExecute(BindJsFunction(this, GetResourceString(4812)), new CfrV8HandlerExecuteEventHandler(InvokeOnMainThread));
            SubscribeExecute(BindJsFunction(this, "checkComputerCode"), new CfrV8HandlerExecuteEventHandler(HandleGetSettings));
            SubscribeExecute(BindJsFunction(this, "selectFile"), new CfrV8HandlerExecuteEventHandler(HandleUploadData));
            SubscribeExecute(BindJsFunction(this, "selectlocalfile"), new CfrV8HandlerExecuteEventHandler(selectlocalfile));
            SubscribeExecute(BindJsFunction(this, "getArea"), new CfrV8HandlerExecuteEventHandler(HandleJsCall));
            SubscribeExecute(BindJsFunction(this, "getSettings"), new CfrV8HandlerExecuteEventHandler(BuildSettingsPayload));
            SubscribeExecute(BindJsFunction(this, "saveSettings"), new CfrV8HandlerExecuteEventHandler(RunInBackground));
            SubscribeExecute(BindJsFunction(this, "saveAutoBackupSetting"), new CfrV8HandlerExecuteEventHandler(SubmitFormRecords));
            SubscribeExecute(BindJsFunction(this, GetResourceString(5130)), new CfrV8HandlerExecuteEventHandler(QueueBackgroundTask));
        }

        /// <summary>
        /// Reads the first argument as text, or uses an empty string when there is no argument, its
        /// value is null or it prints as empty. It then returns at once and leaves the settings
        /// lookups and the HTTP call to SaveSettingsAsync on a thread-pool thread, so the V8
        /// callback is not held up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSaveRequest(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string argument = string.Empty;
            bool isEmpty;
            if (e.Arguments.Length > 0 && GetStringValue(e.Arguments[0]) != null)
            {
                isEmpty = string.IsNullOrEmpty(e.Arguments[0].ToString());
            }
            else
            {
                isEmpty = true;
            }
            if (!isEmpty)
            {
                argument = GetStringValue(e.Arguments[0]).ToString();
            }
            // The state is never null here, because argument starts as an empty string, so the
            // worker's state.ToString() cannot fail on null.
            ThreadPool.QueueUserWorkItem(SaveSettingsAsync, argument);
        }

        /// <summary>
        /// Builds a result of the form {success, msg, data} and ends by running a page script:
        /// onGetSettingsCallback with the result, or an error script if anything throws. The input
        /// must be a JSON array of objects that each carry an id. success becomes true once any
        /// direct id is found in stored settings or the service call succeeds; otherwise it stays
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettingsAsync(object state)
        {
            string json = state.ToString();
            JObject settingsResult = new Newtonsoft.Json.Linq.JObject();
            JObject result = new Newtonsoft.Json.Linq.JObject();
            bool success = false;
            string message = "";
            JObject data = new Newtonsoft.Json.Linq.JObject();
            try
            {
                // JSON text that is not an array fails this cast and goes to the catch, which
                // reports the exception message to the page.
                Newtonsoft.Json.Linq.JArray items = (Newtonsoft.Json.Linq.JArray)JsonConvert.DeserializeObject(json);
                Newtonsoft.Json.Linq.JArray directItems = new Newtonsoft.Json.Linq.JArray();
                Newtonsoft.Json.Linq.JArray serviceItems = new Newtonsoft.Json.Linq.JArray();
                if (items != null && items.Count > 0)
                {
                    System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
                    int i = 0;
                    Newtonsoft.Json.Linq.JObject item;
                    for (; i < items.Count; i++)
                    {
                        item = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(items[i].ToString());
                        // Items with both name and direct are resolved from stored settings, and
                        // any other item goes to the service path. For example,
                        // {"id":"a","name":"mail","direct":"host"} is a direct item and {"id":"b"}
                        // is a service item.
                        if (item["name"] != null && item["direct"] != null)
                        {
                            directItems.Add(item);
                            ids.Add(item["id"].ToString());
                        }
                        else
                        {
                            serviceItems.Add(item);
                        }
                    }
                    Newtonsoft.Json.Linq.JObject settingsData;
                    string text;
                    if (ids.Count > 0)
                    {
                        // Fetches the stored values for all direct ids in one call. Any success
                        // value other than "True" aborts the whole request through the exception
                        // below, so no partial data reaches the page.
                        settingsResult = ObviNor.Common.SettingsManage.GetSettings(ids, "");
                        if (settingsResult["success"].ToString() == "True")
                        {
                            settingsData = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(settingsResult["data"].ToString());
                            i = 0;
                            for (; i < directItems.Count; i++)
                            {
                                // Ids that are absent from settingsData are skipped and add no key
                                // to data.
                                if (settingsData[directItems[i]["id"].ToString()] != null)
                                {
                                    // Stored values are URL-encoded JSON arrays of {name, params}
                                    // objects, and an empty decoded value is treated as an empty
                                    // array.
                                    text = (string)DecodeUrl(settingsData[directItems[i]["id"].ToString()].ToString());
                                    if (string.IsNullOrEmpty(text))
                                    {
                                        text = "[]";
                                    }
                                    Newtonsoft.Json.Linq.JArray configs = (Newtonsoft.Json.Linq.JArray)JsonConvert.DeserializeObject(text);
                                    if (configs.Count > 0)
                                    {
                                        for (int j = 0; j < configs.Count; j++)
                                        {
                                            // Takes the first config whose name matches the item's
                                            // name. For the example item, the config
                                            // {"name":"mail","params":{"host":"x"}} gives
                                            // data["a"] = "x", and a missing host key gives "". If
                                            // no name matches, the id gets no entry, but success
                                            // still becomes true.
                                            if (configs[j]["name"].ToString() == directItems[i]["name"].ToString())
                                            {
                                                Newtonsoft.Json.Linq.JObject parameters = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(configs[j]["params"].ToString());
                                                if (parameters[directItems[i]["direct"].ToString()] != null)
                                                {
                                                    // JObject.Add throws on a repeated key, so two
                                                    // requested items with the same id end in the error
                                                    // callback.
                                                    data.Add(directItems[i]["id"].ToString(), configs[j]["params"][directItems[i]["direct"].ToString()].ToString());
                                                }
                                                else
                                                {
                                                    data.Add(directItems[i]["id"].ToString(), "");
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //未找到匹配的配置参数,写入空的字段
                                        data.Add(directItems[i]["id"].ToString(), configs);
                                    }
                                    success = true;
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("获取配置失败" + settingsResult["success"].ToString());
                        }
                    }
                    // Only the first service item's id is sent, and any further service items are
                    // ignored.
                    if (serviceItems.Count > 0)
                    {
                        Newtonsoft.Json.Linq.JObject request = new Newtonsoft.Json.Linq.JObject();
                        // The request identifies the site, the user and the serial from
                        // SystemPara, along with the item id.
                        request.Add("userid", ObviNor.Common.SystemPara.Siteid);
                        request.Add("user", ObviNor.Common.SystemPara.UserName);
                        request.Add("sn", ObviNor.Common.SystemPara.SN);
                        request.Add("id", serviceItems[0]["id"].ToString());
                        string requestJson = (string)JsonConvert.SerializeObject(request);
                        string response = (string)PostHttp("ObviNor.Common.SettingsManage.LoadServiceConfig", requestJson);
                        // An empty response leaves success unchanged and sets a fixed failure
                        // message; the request still completes through the normal callback.
                        if (string.IsNullOrEmpty(response))
                        {
                            LogDebug("调用服务"); message = "调用服务获取配置失败";
                        }
                        else
                        {
                            Newtonsoft.Json.Linq.JObject responseObject = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(response);
                            // When success is false, the service's msg is logged and a
                            // resource-string message is returned to the page instead.
                            if (!ParseBool(responseObject["success"].ToString()))
                            {
                                LogDebug("调用服务获取配置失败.失败原因:" + responseObject["msg"].ToString()); message = (string)GetResourceString(904);
                            }
                            else
                            {
                                // The service data is URL-decoded like the stored values and added
                                // as an array under the service item's id.
                                text = responseObject["data"].ToString();
                                text = (string)DecodeUrl(text);
                                if (string.IsNullOrEmpty(text))
                                {
                                    text = "[]";
                                }
                                Newtonsoft.Json.Linq.JArray serviceConfig = (Newtonsoft.Json.Linq.JArray)JsonConvert.DeserializeObject(text);
                                data.Add(serviceItems[0]["id"].ToString(), serviceConfig);
                                success = true;
                            }
                        }
                    }
                }
                result.Add("success", success);
                result.Add("msg", message);
                result.Add("data", data);
                // The result object's text is inlined as the callback argument, so it reaches the
                // page as a JavaScript object literal.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(this.ParentForm)), GetResourceString(934)), "onGetSettingsCallback(" + result + ");");
            }
            catch (Exception ex)
            {
                LogException(ex);
                // Serializing the message yields a quoted, escaped JavaScript string, and the
                // closing ");" completes the call begun by the resource-string prefix.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(this.ParentForm)), GetResourceString(934)), (string)GetResourceString(1024) + JsonConvert.SerializeObject(ex.Message) + ");");
            }
        }
    }
}
