/*
 * Exposes channel-setting and chat-group operations to script running in the embedded Chromium
 * page, and answers each call by running script in that page. Each page-callable function has a
 * thin handler that takes the first argument as text and queues a worker on the thread pool. Each
 * worker adds the site id, user name and SN from SystemPara, posts the body to a server address
 * read from the string resources, and sends the page a success flag, a message and data. The three
 * group loaders also read local chat history through DaoHistorical and merge it with the server
 * list by a shared key. Exceptions thrown at any step are caught in the worker and reported to the
 * page through one common script prefix.
 */
using System;
using System.Web;
using Net.HtmlUI.ChromiumCore;
using ObviNor.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using ObviNor.Dal;

namespace ObviNor.BusinessLogic
{
    /// <summary>
    /// Bound to the page as a script object. The constructor wires eleven function names to
    /// handlers, and every worker replies through the shared parentForm browser. Workers keep no
    /// state between calls, so several requests can run on pool threads at once. Each reply is sent
    /// as its worker finishes, so replies need not arrive in call order.
    /// </summary>
    public class ChannelSettingBLL : JSObject
    {
        /// <summary>
        /// Main form whose Chromium browser runs every reply script, including the error replies.
        /// It is assigned before any function is registered, so no handler can run without it.
        /// </summary>
        private frmMain parentForm;

        /// <summary>
        /// 初始化并注册页面调用的方法
        /// </summary>
        /// <param name="parentForm"></param>
        internal ChannelSettingBLL(frmMain parentForm)
        {
            this.parentForm = parentForm;
            // The first name is a literal; the other ten come from the string table. A page script
            // must call whatever name the given resource id yields, so changing an id here renames
            // the function the page sees.
            this.AddFunction("loadAllChannel").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_loadAllChannel);
            this.AddFunction(GetStringResource(260)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_queryDetail);
            this.AddFunction(GetStringResource(288)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_queryDetailWithOption);
            this.AddFunction(GetStringResource(322)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_checkState);
            this.AddFunction(GetStringResource(350)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_queryList);
            this.AddFunction(GetStringResource(384)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_saveItem);
            this.AddFunction(GetStringResource(418)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_updateItem);
            this.AddFunction(GetStringResource(458)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_submitById);
            this.AddFunction(GetStringResource(492)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_loadFilteredChatGroups);
            this.AddFunction(GetStringResource(540)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_loadChatGroups);
            this.AddFunction(GetStringResource(582)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ChannelSettingBLL_loadChatTrendGroups);
        }

        /// <summary>
        /// 读取字符串资源
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static string GetStringResource(int id)
        {
            // Fetches the table entry for the id through ResourceLookup.StringTable and casts it
            // to string. Almost every JSON key, server address, message text and reply-script
            // prefix in this class is reached only through these numeric ids.
            return (string)ResourceLookup.StringTable.DPSMuvOn1G(id);
        }

        /// <summary>
        /// Runs on the script-callback path. It only picks up the first argument and defers the
        /// work, so the handler returns before any network call and the result reaches the page
        /// later through its loadAllChannel function.
        /// </summary>
        private void ChannelSettingBLL_loadAllChannel(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string channel = "";
            if (e.Arguments.Length > 0)
            {
                // The argument is used only when its StringValue is not null and its text is not
                // empty. A missing, null or empty argument leaves the empty string as the work
                // item.
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    channel = e.Arguments[0].StringValue;
                }
            }

            // Queued on the thread pool so the HTTP round trip does not block the callback; the
            // string becomes the worker's state object.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(loadAllChannelData), channel);
        }

        /// <summary>
        /// Posts the site, user name and SN to the resource-662 address. The result always holds
        /// three entries: the flag named by resource 862, message, and under resource 922 the
        /// parsed server reply, which is an empty object when the reply was empty.
        /// </summary>
        private void loadAllChannelData(object sender)
        {
            bool flag = false;
            string message = "";
            JObject jbResult = new JObject();
            JObject jobjResult = new JObject();
            try
            {
                JObject jobj = new JObject();
                jobj.Add("siteid", SystemPara.Siteid); //站点
                jobj.Add("username", SystemPara.UserName);//用户名
                jobj.Add("SN", SystemPara.SN);//SN码

                // Formatting.None produces a single-line body with the keys in the order they were
                // added, e.g. {"siteid":…,"username":…,"SN":…}.
                String jsondata = jobj.ToString(Newtonsoft.Json.Formatting.None);

                String jsonResult = HttpUtil.SendHttpPost(GetStringResource(662), jsondata);

                // An empty reply counts as a failed request. It is logged with text 790, the page
                // gets message 820, the flag stays false and the data entry is the empty object
                // created above.
                if (jsonResult.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jobjResult = JObject.Parse(jsonResult);
                    // The reply must carry a boolean-like value under the resource-862 key.
                    // bool.Parse accepts True or False in any case; a missing key or any other
                    // text throws and goes to the catch block. On false, the server's own message
                    // is only logged and the page gets the fixed text 904.
                    if (!bool.Parse(jobjResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jobjResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        flag = true;
                    }
                }

                // Keys are added in a fixed order (flag, message, data), and the serialized object
                // the page receives keeps that order.
                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jobjResult);
                // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
                // JSON can sit inside the single-quoted literal. A quote inside a server message
                // therefore reaches the page as an escape sequence rather than ending the string
                // early.
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript("loadAllChannel('" + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                // The exception text is serialized as a JSON string literal, quoted and with inner
                // quotes and backslashes escaped. It is placed after the resource-1024 prefix and
                // closed with the same "')" suffix used on the success path.
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        /// <summary>
        /// Same deferral as the other handlers. The worker expects a JSON array whose first element
        /// holds the resource-1076 field.
        /// </summary>
        private void ChannelSettingBLL_queryDetail(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(queryDetailData), data);
        }

        /// <summary>
        /// Sends the resource-1076 field of the first array element to the resource-1098 address.
        /// It replies through the resource-1226 prefix with the same flag, message and reply shape
        /// as loadAllChannelData.
        /// </summary>
        private void queryDetailData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                // The state string must be a JSON array. The empty string left by a missing
                // argument, or an object instead of an array, makes JArray.Parse throw, and the
                // page then receives the error reply.
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                // The field is renamed on the way out: it is read as key 1076 from the page and
                // sent as key 1064. An element without that key yields null, ToString throws, and
                // the call also lands in the catch block.
                data.Add(GetStringResource(1064), jarr[0][GetStringResource(1076)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(1098), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                // Only the script prefix and the address differ from the other workers; the result
                // is encoded in the same way.
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1226) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_queryDetailWithOption(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(queryDetailWithOptionData), data);
        }

        /// <summary>
        /// Like queryDetailData, but a second array element supplies the resource-1284 field, which
        /// keeps its key, so at least two elements are needed. Writing kN for the key from resource
        /// N, the input [{k1076:a},{k1284:b}] posts {siteid,username,SN,k1064:a,k1284:b} to the
        /// resource-1292 address.
        /// </summary>
        private void queryDetailWithOptionData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                data.Add(GetStringResource(1064), jarr[0][GetStringResource(1076)].ToString());
                data.Add(GetStringResource(1284), jarr[1][GetStringResource(1284)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(1292), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1426) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_checkState(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(checkStateData), data);
        }

        /// <summary>
        /// Posts the resource-1284 field of the first element to the resource-1490 address. Besides
        /// the usual flag, it reports a separate state value.
        /// </summary>
        private void checkStateData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            // state stays false on every failure path and is still added to the result, so only
            // the flag tells a false state apart from a failed call.
            bool state = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                data.Add(GetStringResource(1284), jarr[0][GetStringResource(1284)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(1490), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        // state becomes true only when the reply's resource-1618 field, as text,
                        // exactly equals resource 1638 (ordinal, case-sensitive). A missing field
                        // throws here, and the whole call then reports an error.
                        if (jsonResult[GetStringResource(1618)].ToString() == GetStringResource(1638))
                        {
                            state = true;
                        }
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add(GetStringResource(1618), state);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1650) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_queryList(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(queryListData), data);
        }

        /// <summary>
        /// Builds a four-field request from four array elements and posts it to the resource-1778
        /// address. On success it takes the resource-1918 list from the reply, URL-decodes one text
        /// field in each item, and returns that list separately from the reply.
        /// </summary>
        private void queryListData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JArray list = new JArray();
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                // The first element's resource-1284 field is sent under key 1708; the other fields
                // keep their keys. An array with fewer than four elements throws an index error
                // before any request is made.
                data.Add(GetStringResource(1708), jarr[0][GetStringResource(1284)].ToString());
                data.Add(GetStringResource(1718), jarr[1][GetStringResource(1718)].ToString());
                data.Add(GetStringResource(1740), jarr[2][GetStringResource(1740)].ToString());
                data.Add(GetStringResource(1760), jarr[3][GetStringResource(1760)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(1778), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        // The list is reparsed from its text form, so the edits below change only
                        // this copy. The object returned under resource 922 keeps the undecoded
                        // text. A missing resource-1918 field throws here.
                        list = JArray.Parse(jsonResult[GetStringResource(1918)].ToString());
                        for (int i = 0; i < list.Count; i++)
                        {
                            // URL-decodes the resource-1930 text of each item, the same field name
                            // that the save and update workers URL-encode before sending; for
                            // example a+b%26c becomes a b&c. Every item must carry that field or
                            // the loop throws.
                            list[i][GetStringResource(1930)] = HttpUtility.UrlDecode(list[i][GetStringResource(1930)].ToString());
                        }
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                // The decoded list goes under resource 1950 while resource 922 still holds the
                // unmodified reply. On failure the list is the empty array created at the top.
                jbResult.Add(GetStringResource(1950), list);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1966) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_saveItem(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(saveItemData), data);
        }

        /// <summary>
        /// Creates a record from three array elements and posts it to the resource-2062 address.
        /// </summary>
        private void saveItemData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                // Keys are remapped on the way out: 1284 is sent as 1708, 2030 as 1064, and the
                // resource-1930 text is URL-encoded and sent as 2050, so a b&c goes out as
                // a+b%26c.
                data.Add(GetStringResource(1708), jarr[0][GetStringResource(1284)].ToString());
                data.Add(GetStringResource(1064), jarr[1][GetStringResource(2030)].ToString());
                data.Add(GetStringResource(2050), HttpUtility.UrlEncode(jarr[2][GetStringResource(1930)].ToString()));

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(2062), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        // One server message, equal to resource 2202, is mapped to the dedicated
                        // page text 2232 and is not logged. Any other rejection is logged and
                        // reported as the general text 904.
                        if (jsonResult["message"].ToString() == GetStringResource(2202))
                        {
                            message = GetStringResource(2232);
                        }
                        else
                        {
                            MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                            message = GetStringResource(904);
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(2264) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_updateItem(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(updateItemData), data);
        }

        /// <summary>
        /// Same as saveItemData, but with a leading resource-1284 element kept under its own key,
        /// so four elements are needed. The body is posted to the resource-2328 address, and the
        /// same special-case message mapping applies.
        /// </summary>
        private void updateItemData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                data.Add(GetStringResource(1284), jarr[0][GetStringResource(1284)].ToString());
                data.Add(GetStringResource(1708), jarr[1][GetStringResource(1708)].ToString());
                data.Add(GetStringResource(1064), jarr[2][GetStringResource(2030)].ToString());
                // URL-encoded exactly as in saveItemData, so this text is encoded the same way
                // whichever of the two workers sends it.
                data.Add(GetStringResource(2050), HttpUtility.UrlEncode(jarr[3][GetStringResource(1930)].ToString()));

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(2328), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        if (jsonResult["message"].ToString() == GetStringResource(2202))
                        {
                            message = GetStringResource(2232);
                        }
                        else
                        {
                            MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                            message = GetStringResource(904);
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(2474) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_submitById(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(submitByIdData), data);
        }

        /// <summary>
        /// Posts only the resource-1284 field of the first element to the resource-2544 address and
        /// replies with the standard three-entry result.
        /// </summary>
        private void submitByIdData(object sender)
        {
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                data.Add(GetStringResource(1284), jarr[0][GetStringResource(1284)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(2544), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                jbResult.Add(GetStringResource(922), jsonResult);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(2684) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_loadFilteredChatGroups(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(loadFilteredChatGroupsData), data);
        }

        /// <summary>
        /// 服务器分组与本地聊天记录分组合并
        /// </summary>
        /// <param name="sender"></param>
        private void loadFilteredChatGroupsData(object sender)
        {
            // Posts a three-field request to the same resource-1778 address used by queryListData.
            // On success it also queries local chat history and copies each local entry's
            // resource-2828 value onto the server group with the same resource-2910 value.
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            JObject localResult = new JObject();
            JArray groups = new JArray();
            try
            {
                JArray jarr = JArray.Parse(paras);
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码
                // Elements 0 to 2 feed the server request, with element 0's resource-1284 field
                // renamed to 1708. Elements 3 and 4 feed only the local query, so five elements
                // are needed even though that query runs only on success.
                data.Add(GetStringResource(1708), jarr[0][GetStringResource(1284)].ToString());
                data.Add(GetStringResource(1718), jarr[1][GetStringResource(1718)].ToString());
                data.Add(GetStringResource(1740), jarr[2][GetStringResource(1740)].ToString());

                // query is serialized and passed as text to DaoHistorical. Its two keys come from
                // resources 2748 and 2792, renamed from the page's 2770 and 2810.
                JObject query = new JObject();
                query.Add(GetStringResource(2748), jarr[3][GetStringResource(2770)].ToString());
                query.Add(GetStringResource(2792), jarr[4][GetStringResource(2810)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(1778), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        // The local lookup runs only after the server call succeeded. Its text
                        // must parse as an object with a resource-1918 array, or the page gets the
                        // error reply even though the server part worked.
                        string localData = DaoHistorical.GetChatWithPagingGroupByF(query.ToString());
                        localResult = JObject.Parse(localData);
                        JArray localList = JArray.Parse(localResult[GetStringResource(1918)].ToString());
                        groups = JArray.Parse(jsonResult[GetStringResource(1918)].ToString());
                        // Nested scan: each server group is compared with every local entry by the
                        // resource-2910 value as text, so the cost is groups times local entries.
                        // When two local entries share a value, the later one's field wins.
                        // Unmatched groups stay as the server sent them; for example groups
                        // [{k:A},{k:B}] with local [{k:B,v:5}] give [{k:A},{k:B,v:5}].
                        for (int i = 0; i < groups.Count; i++)
                        {
                            for (int j = 0; j < localList.Count; j++)
                            {
                                if (localList[j][GetStringResource(2910)].ToString() == groups[i][GetStringResource(2910)].ToString())
                                {
                                    groups[i][GetStringResource(2828)] = localList[j][GetStringResource(2828)];
                                }
                            }
                        }
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                // Unlike the other workers, the server reply goes under resource 2926 and the
                // merged groups take the resource-922 data slot. On failure, groups is the empty
                // array.
                jbResult.Add(GetStringResource(2926), jsonResult);
                jbResult.Add(GetStringResource(922), groups);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(2946) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_loadChatGroups(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(loadChatGroupsData), data);
        }

        /// <summary>
        /// 服务器分组与本地聊天记录分组合并
        /// </summary>
        /// <param name="sender"></param>
        private void loadChatGroupsData(object sender)
        {
            // Same merge as loadFilteredChatGroupsData, with three differences. The server request
            // carries only the site, user name and SN and goes to the resource-662 address used by
            // loadAllChannelData. The match key is resource 1708, and the local grouping comes
            // from GetChatWithPagingGroupBy.
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            JObject localResult = new JObject();
            JArray groups = new JArray();
            try
            {
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码

                // The input is parsed after the body is built but before the request is sent, so a
                // bad or short array still fails before any server call.
                JArray jarr = JArray.Parse(paras);
                JObject query = new JObject();
                query.Add(GetStringResource(2748), jarr[0][GetStringResource(2770)].ToString());
                query.Add(GetStringResource(2792), jarr[1][GetStringResource(2810)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(662), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        string localData = DaoHistorical.GetChatWithPagingGroupBy(query.ToString());
                        localResult = JObject.Parse(localData);
                        JArray localList = JArray.Parse(localResult[GetStringResource(1918)].ToString());
                        groups = JArray.Parse(jsonResult[GetStringResource(1918)].ToString());
                        for (int i = 0; i < groups.Count; i++)
                        {
                            for (int j = 0; j < localList.Count; j++)
                            {
                                // Matching is by the resource-1708 value as text. One local entry
                                // can update several groups that share its value, and for each
                                // group the last matching local entry wins.
                                if (localList[j][GetStringResource(1708)].ToString() == groups[i][GetStringResource(1708)].ToString())
                                {
                                    groups[i][GetStringResource(2828)] = localList[j][GetStringResource(2828)];
                                }
                            }
                        }
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                // Only the flag, message and merged groups are returned; the server reply itself
                // is not added here.
                jbResult.Add(GetStringResource(922), groups);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(2838) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }

        private void ChannelSettingBLL_loadChatTrendGroups(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string data = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    data = e.Arguments[0].StringValue;
                }
            }

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(loadChatTrendGroupsData), data);
        }

        /// <summary>
        /// 服务器分组与本地聊天记录趋势分组合并
        /// </summary>
        /// <param name="sender"></param>
        private void loadChatTrendGroupsData(object sender)
        {
            // Reverses the merge direction of the other two group loaders. Here the local trend
            // list is the data, and each local entry receives the resource-3090 field of the
            // server group whose resource-1708 value matches it.
            string paras = sender.ToString();

            JObject jbResult = new JObject();
            bool flag = false;
            String message = "";
            JObject jsonResult = new JObject();
            JObject localResult = new JObject();
            JArray groups = new JArray();
            JArray localList = new JArray();
            // total starts as resource 3024 and is replaced only after a successful server call
            // and local read, so every failure path reports this default.
            string total = GetStringResource(3024);
            try
            {
                JObject data = new JObject();
                data.Add("siteid", SystemPara.Siteid);//站点
                data.Add("username", SystemPara.UserName);//用户名
                data.Add("SN", SystemPara.SN);//SN码

                JArray jarr = JArray.Parse(paras);
                JObject query = new JObject();
                query.Add(GetStringResource(2748), jarr[0][GetStringResource(2770)].ToString());
                query.Add(GetStringResource(2792), jarr[1][GetStringResource(2810)].ToString());
                // Five elements are required. Elements 0 and 1 supply the same two query keys as
                // the other loaders, 2 and 3 keep their own keys, and 4 adds the resource-1708
                // value. None of them are sent to the server.
                query.Add(GetStringResource(3030), jarr[2][GetStringResource(3030)].ToString());
                query.Add(GetStringResource(3054), jarr[3][GetStringResource(3054)].ToString());
                query.Add(GetStringResource(1708), jarr[4][GetStringResource(1708)].ToString());

                String jsonString = data.ToString(Newtonsoft.Json.Formatting.None);

                String result = HttpUtil.SendHttpPost(GetStringResource(662), jsonString);
                if (result.Length == 0)
                {
                    MyDebug.debug(GetStringResource(790));
                    message = GetStringResource(820);
                }
                else
                {
                    jsonResult = JObject.Parse(result);
                    if (!bool.Parse(jsonResult[GetStringResource(862)].ToString()))
                    {
                        MyDebug.debug(GetStringResource(880) + jsonResult["message"].ToString());
                        message = GetStringResource(904);
                    }
                    else
                    {
                        // The local result must hold both the resource-3076 total and a
                        // resource-1918 list; if either is missing, the call throws and the page
                        // gets the error reply.
                        string localData = DaoHistorical.GetChatWithPagingGroupByTrend(query.ToString());
                        localResult = JObject.Parse(localData);
                        total = localResult[GetStringResource(3076)].ToString();
                        localList = JArray.Parse(localResult[GetStringResource(1918)].ToString());
                        groups = JArray.Parse(jsonResult[GetStringResource(1918)].ToString());
                        // For each pair with equal resource-1708 text, the server group's
                        // resource-3090 value is copied onto the local entry. Local entries
                        // without a matching group keep whatever they already had. When several
                        // groups share a value, the last group wins.
                        for (int i = 0; i < groups.Count; i++)
                        {
                            for (int j = 0; j < localList.Count; j++)
                            {
                                if (localList[j][GetStringResource(1708)].ToString() == groups[i][GetStringResource(1708)].ToString())
                                {
                                    localList[j][GetStringResource(3090)] = groups[i][GetStringResource(3090)];
                                }
                            }
                        }
                        flag = true;
                    }
                }

                jbResult.Add(GetStringResource(862), flag);
                jbResult.Add("message", message);
                // The page receives the enriched local list as data, the total as text, and the
                // server groups under resource 3104. All three stay empty or at their defaults
                // when the flag is false.
                jbResult.Add(GetStringResource(922), localList);
                jbResult.Add(GetStringResource(3076), total);
                jbResult.Add(GetStringResource(3104), groups);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(3118) + HttpUtility.JavaScriptStringEncode(jbResult.ToString()) + "')");
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                parentForm.Chromium.Browser.GetFrame("").ExecuteJavaScript(GetStringResource(1024) + JsonConvert.SerializeObject(ex.Message) + "')");
            }
        }
    }
}
