/*
 * Handles two calls from a browser page hosted in Chromium. BuildSettingsPayload reads a JSON
 * array of items from the page and splits it in two. Items that carry both of two marker keys are
 * merged into the stored settings and saved through SettingsManage.GetSettings and
 * PersistSettings. An item missing either key becomes a single name/value pair posted over HTTP
 * together with the site, user and SN values from SystemPara. The outcome goes back to the page by
 * running a script in a named frame. RunInBackground hands its argument to SyncFormData on a
 * thread-pool thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using ObviNor.Common;

namespace ObviNor.BusinessLogic
{
    using Chromium.Remote.Event;
    using Net.HtmlUI.ChromiumCore;

    public partial class Settings : JSObject
    {
        /// <summary>
        /// [功能]
        ///  合并页面传入的设置项并保存，提交站点信息后将结果返回页面
        /// </summary>
        private void BuildSettingsPayload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Success starts false and result starts empty, so with no usable items the page
            // receives Success false and an empty message.
            JObject LG = new JObject();
            bool Success = false;
            String result = "";
            String UpJson = string.Empty;
            JArray PJson = new JArray();
            JObject SettingsPara = new JObject();

            try
            {
                // Without a non-empty first argument, PJson stays an empty array, both branches
                // are skipped and only the reply script runs. Invalid JSON throws in JArray.Parse
                // and reaches the catch block.
                if ((e.Arguments != null) && (e.Arguments.Length > 0) && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    UpJson = e.Arguments[0].ToString();
                    PJson = JArray.Parse(UpJson);
                }

                JArray PArr = new JArray();
                String paraName = "";
                String paraValue = "";
                if ((PJson != null) && (PJson.Count > 0))
                {
                    List<string> ParaNames = new List<string>();
                    for (int i = 0; i < PJson.Count; i++)
                    {
                        // Each element is re-parsed as an object, so an element that is not a JSON
                        // object throws here.
                        JObject PValue = JObject.Parse(PJson[i].ToString());
                        // An item missing either key is kept only as paraName/paraValue. Each
                        // later such item replaces the earlier one, so only the last one is posted
                        // below. Its value is URL-encoded before posting.
                        if ((PValue[GetResourceString(1064)] == null) || (PValue[GetResourceString(5186)] == null))
                        {
                            paraName = PValue[GetResourceString(5206)].ToString();
                            paraValue = HttpUtility.UrlEncode(PValue[GetResourceString(5794)].ToString());
                        }
                        else
                        {
                            ParaNames.Add(PValue[GetResourceString(5206)].ToString());
                            PArr.Add(PValue);
                        }
                    }

                    if (ParaNames.Count > 0)
                    {
                        // Only the names of the mergeable items are requested, so TmpLG holds just
                        // the stored entries being changed.
                        SettingsPara = SettingsManage.GetSettings(ParaNames, "");
                        JObject SaveJson = new JObject();
                        // If the lookup status does not match, SaveJson stays empty but
                        // PersistSettings is still called with it.
                        if (SettingsPara[GetResourceString(3942)].ToString() == (string)GetResourceString(3024))
                        {
                            JObject TmpLG = JObject.Parse(SettingsPara[GetResourceString(3954)].ToString());
                            for (int i = 0; i < PArr.Count; i++)
                            {
                                string name = PArr[i][GetResourceString(5206)].ToString();
                                if (TmpLG[name] != null)
                                {
                                    string TmpValue = HttpUtility.UrlDecode(TmpLG[name].ToString());
                                    if (string.IsNullOrEmpty(TmpValue))
                                    {
                                        // An empty stored value is replaced by a default resource
                                        // string before it is parsed as an array.
                                        TmpValue = (string)GetResourceString(5216);
                                    }
                                    JArray ItemArr = JArray.Parse(TmpValue);
                                    // With no stored entries yet, a new one-element array is
                                    // built. For example, an item {id-key: A, field-key: F,
                                    // value-key: V} becomes [{id-key: A, nested-key: {F: V}}].
                                    if (ItemArr.Count <= 0)
                                    {
                                        JArray NewArr = new JArray();
                                        JObject NewItem = new JObject();
                                        NewItem.Add((string)GetResourceString(1064), PArr[i][GetResourceString(1064)]);
                                        JObject NewValue = new JObject();
                                        NewValue.Add(PArr[i][GetResourceString(5186)].ToString(), PArr[i][GetResourceString(5794)]);
                                        NewItem.Add((string)GetResourceString(5224), NewValue);
                                        NewArr.Add(NewItem);
                                        TmpLG[name] = NewArr;
                                    }
                                    else
                                    {
                                        // Every stored entry whose id-key value equals the
                                        // incoming one gets its nested field set or overwritten.
                                        // If no entry matches, the array is written back
                                        // unchanged.
                                        for (int j = 0; j < ItemArr.Count; j++)
                                        {
                                            if (ItemArr[j][GetResourceString(1064)].ToString() == PArr[i][GetResourceString(1064)].ToString())
                                            {
                                                ItemArr[j][GetResourceString(5224)][PArr[i][GetResourceString(5186)].ToString()] = PArr[i][GetResourceString(5794)];
                                            }
                                        }
                                        TmpLG[name] = ItemArr;
                                    }
                                }
                                String TmpStr = TmpLG[name].ToString(Formatting.None);
                                SaveJson.Add(name, HttpUtility.UrlEncode(TmpStr));
                            }
                        }

                        // Success comes from the save status here. The post step below can only
                        // raise it to true, never reset it.
                        JObject SaveResult = (JObject)PersistSettings(SaveJson);
                        if (SaveResult[GetResourceString(3942)].ToString() == (string)GetResourceString(3024))
                        {
                            Success = true;
                        }
                        else
                        {
                            Success = false;
                        }
                    }
                }

                // The post runs whether or not the save ran, and only when some item lacked a
                // marker key.
                if (!string.IsNullOrEmpty(paraName))
                {
                    JObject PostJson = new JObject();
                    PostJson.Add((string)GetResourceString(622), SystemPara.Siteid);
                    PostJson.Add((string)GetResourceString(638), SystemPara.UserName);
                    PostJson.Add((string)GetResourceString(654), SystemPara.SN);
                    PostJson.Add((string)GetResourceString(5266), paraName);
                    PostJson.Add((string)GetResourceString(5406), paraValue);
                    String PostStr = PostJson.ToString(Formatting.None);
                    // An empty response counts as a failure. A non-empty one must be JSON.
                    String Response = (string)PostHttp(GetResourceString(5808), PostStr);
                    if (Response.Length != 0)
                    {
                        JObject ResponseJson = JObject.Parse(Response);
                        // bool.Parse throws unless the field reads true or false, and the catch
                        // block then handles it.
                        if (bool.Parse(ResponseJson[GetResourceString(862)].ToString()))
                        {
                            Success = true;
                        }
                        else
                        {
                            LogDebug(string.Concat(GetResourceString(880), ResponseJson[GetResourceString(890)].ToString()));
                            result = (string)GetResourceString(5934);
                        }
                    }
                    else
                    {
                        LogDebug(GetResourceString(790));
                        result = (string)GetResourceString(820);
                    }
                }

                LG.Add((string)GetResourceString(862), Success);
                LG.Add((string)GetResourceString(890), result);
                // Concatenating the JObject serializes LG as JSON between a script prefix and a
                // suffix, and that script runs in the named frame of the form's browser.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), string.Concat(GetResourceString(6944), LG, GetResourceString(1018)));
            }
            catch (Exception ex)
            {
                // Any exception in parsing, saving or posting ends here. The page gets a different
                // script call carrying a fixed error message serialized as JSON.
                LogException(ex);
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), string.Concat(GetResourceString(6006), SerializeToJson(GetResourceString(6034)), GetResourceString(1018)));
            }
        }

        /// <summary>
        /// [功能]
        ///  在后台线程中上传待提交的表单
        /// </summary>
        private void RunInBackground(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String UpJson = string.Empty;
            // A missing, null or empty first argument leaves UpJson as an empty string, and
            // SyncFormData is still queued with that value.
            bool IsEmpty = (e.Arguments.Length <= 0) || (e.Arguments[0].StringValue == null) || string.IsNullOrEmpty(e.Arguments[0].ToString());
            if (!IsEmpty)
            {
                UpJson = e.Arguments[0].StringValue;
            }
            // Queuing returns control to the V8 handler at once, and SyncFormData runs later on a
            // thread-pool thread with UpJson as its state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SyncFormData), UpJson);
        }
    }
}
