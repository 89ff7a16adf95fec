/*
 * Handles a settings call from browser script through a Chromium V8 handler. The first argument is
 * parsed as a JSON array of items, and each item either joins a batch of grouped settings or
 * becomes the one setting posted over HTTP. Grouped items are merged into the values that
 * SettingsManage.GetSettings returns, URL-encoded and saved through PersistSettings. The single
 * item is posted along with site, user and SN values from SystemPara. The outcome goes back to a
 * named browser frame as a script call carrying a success flag and a message, and any exception
 * sends a fixed error script instead.
 */
using ObviNor.Common;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;

namespace ObviNor.BusinessLogic
{
    public partial class Settings : JSObject
    {
        /// <summary>
        /// isTrue ends as the result of the last step that set it: a failed post sets only msgStr
        /// and leaves the flag from the save step as it was.
        /// </summary>
        private void ProcessSettingsCall(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject jbdd = new JObject();
            bool isTrue = false;
            string msgStr = "";
            string pameterStr = string.Empty;
            JArray itemsData = new JArray();
            JObject jobj = new JObject();
            try
            {
                // With no argument, or an empty first argument, itemsData stays empty, so nothing
                // is saved or posted and the script gets false with an empty message.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    pameterStr = e.Arguments[0].ToString();
                    itemsData = JArray.Parse(pameterStr);
                }
                JArray setsArr = new JArray();
                string singleName = "";
                string singleValue = "";
                if (itemsData != null && itemsData.Count > 0)
                {
                    List<string> nameList = new List<string>();
                    for (int i = 0; i < itemsData.Count; i++)
                    {
                        // Each element is re-parsed from its string form, so an element that is
                        // not a JSON object throws and ends in the catch block.
                        JObject dataObj = JObject.Parse(itemsData[i].ToString());
                        // Items that have both of these properties are grouped entries, collected
                        // by name for one batch. Any other item is taken as the single setting,
                        // and if several such items come in, only the last one's name and value
                        // are kept.
                        if (dataObj.Property(GetResourceString(1064)) != null && dataObj.Property(GetResourceString(5186)) != null)
                        {
                            nameList.Add(dataObj[GetResourceString(5206)].ToString());
                            setsArr.Add(dataObj);
                        }
                        else
                        {
                            singleName = dataObj[GetResourceString(5206)].ToString();
                            singleValue = HttpUtility.UrlEncode(dataObj[GetResourceString(5794)].ToString());
                        }
                    }
                    if (nameList.Count > 0)
                    {
                        // One call fetches the stored values for every grouped name at once.
                        jobj = SettingsManage.GetSettings(nameList, "");
                        JObject changedObj = new JObject();
                        // The merge runs only when the fetch reports this status; otherwise
                        // changedObj stays empty but is still passed to PersistSettings.
                        if (jobj[GetResourceString(3942)].ToString() == GetResourceString(3024))
                        {
                            JObject storedObj = JObject.Parse(jobj[GetResourceString(3954)].ToString());
                            for (int i = 0; i < setsArr.Count; i++)
                            {
                                string name = setsArr[i][GetResourceString(5206)].ToString();
                                if (storedObj.Property(name) != null)
                                {
                                    // Stored values are URL-encoded JSON arrays; an empty one is
                                    // replaced by a resource default before it is parsed.
                                    string storedStr = HttpUtility.UrlDecode(storedObj[name].ToString());
                                    if (string.IsNullOrEmpty(storedStr))
                                    {
                                        storedStr = GetResourceString(5216);
                                    }
                                    JArray storedArr = JArray.Parse(storedStr);
                                    if (storedArr.Count > 0)
                                    {
                                        for (int j = 0; j < storedArr.Count; j++)
                                        {
                                            // Every stored entry whose key matches the item's key
                                            // gets the item's value, written under the field name
                                            // the item gives. If no entry matches, the array is
                                            // saved unchanged and no entry is added.
                                            if (storedArr[j][GetResourceString(1064)].ToString() == setsArr[i][GetResourceString(1064)].ToString())
                                            {
                                                storedArr[j][GetResourceString(5224)][setsArr[i][GetResourceString(5186)].ToString()] = setsArr[i][GetResourceString(5794)];
                                            }
                                        }
                                        storedObj[name] = storedArr;
                                    }
                                    else
                                    {
                                        // For an empty stored array, an item with key K, field F
                                        // and value V yields an array holding one entry: the key K
                                        // plus an inner object {F: V}.
                                        JArray newArr = new JArray();
                                        JObject entryObj = new JObject();
                                        entryObj.Add(GetResourceString(1064), setsArr[i][GetResourceString(1064)]);
                                        JObject valueObj = new JObject();
                                        valueObj.Add(setsArr[i][GetResourceString(5186)].ToString(), setsArr[i][GetResourceString(5794)]);
                                        entryObj.Add(GetResourceString(5224), valueObj);
                                        newArr.Add(entryObj);
                                        storedObj[name] = newArr;
                                    }
                                }
                                // The array is serialized compactly and URL-encoded, the same form
                                // that is decoded when it is read back.
                                string storedJson = storedObj[name].ToString(Formatting.None);
                                changedObj.Add(name, HttpUtility.UrlEncode(storedJson));
                            }
                        }
                        JObject saveResult = (JObject)PersistSettings(changedObj);
                        if (saveResult[GetResourceString(3942)].ToString() == GetResourceString(3024))
                        {
                            isTrue = true;
                        }
                        else
                        {
                            isTrue = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(singleName))
                    {
                        JObject postObj = new JObject();
                        postObj.Add(GetResourceString(622), SystemPara.Siteid);
                        postObj.Add(GetResourceString(638), SystemPara.UserName);
                        postObj.Add(GetResourceString(654), SystemPara.SN);
                        postObj.Add(GetResourceString(5266), singleName);
                        postObj.Add(GetResourceString(5406), singleValue);
                        string postStr = postObj.ToString(Formatting.None);
                        // An empty response string counts as a failure; it is logged and given a
                        // fixed message.
                        string responseStr = (string)PostHttp(GetResourceString(5808), postStr);
                        if (responseStr.Length != 0)
                        {
                            JObject responseObj = JObject.Parse(responseStr);
                            // The response's success field is read as text and converted; text
                            // that is not a boolean throws into the catch block.
                            if (Convert.ToBoolean(responseObj[GetResourceString(862)].ToString()))
                            {
                                isTrue = true;
                            }
                            else
                            {
                                LogDebug(GetResourceString(880) + responseObj[GetResourceString(890)].ToString());
                                msgStr = GetResourceString(5934);
                            }
                        }
                        else
                        {
                            LogDebug(GetResourceString(790));
                            msgStr = GetResourceString(820);
                        }
                    }
                }
                // The reply uses the same property keys as the HTTP response's success and message
                // fields.
                jbdd.Add(GetResourceString(862), isTrue);
                jbdd.Add(GetResourceString(890), msgStr);
                var frame = GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934));
                // The result object's JSON text is placed between two resource strings to form the
                // script that runs in the frame.
                RunScript(frame, GetResourceString(5952) + jbdd + GetResourceString(1018));
            }
            catch (Exception ex)
            {
                LogException(ex);
                var frame = GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934));
                // After logging, a fixed message is serialized as a JSON string and sent with a
                // different script prefix, so the page gets no exception details.
                RunScript(frame, GetResourceString(6006) + SerializeToJson(GetResourceString(6034)) + GetResourceString(1018));
            }
        }
    }
}
