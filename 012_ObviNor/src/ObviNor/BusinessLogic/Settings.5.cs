/*
 * Serves settings data to a Chromium page through a JavaScript bridge, and separately reads a
 * local file into a JSON array of path, Base64 content and size. HandleJsCall takes the page's
 * first argument and queues BuildSettingsResult on the thread pool, so the handler returns at
 * once. BuildSettingsResult parses the argument as a JSON array of request objects and splits them
 * in two. Entries with "res" and "devserialnum" are resolved from local settings through
 * SettingsManage.GetSettings. Other entries are fetched from a remote endpoint through
 * UploadManage.GetUploadData. Both paths fill one result object {ret, desc, data}, which is
 * delivered back to the page with RunScript.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using ObviNor.Common;
using Net.HtmlUI.ChromiumCore;
using Chromium.WebBrowser;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace ObviNor.BusinessLogic
{
    public partial class Settings : JSObject
    {
        /// <summary>
        /// Returns a JSON array of exactly three positional strings: path, Base64 content and size.
        /// If the path is empty or the file does not exist, the content stays empty and the third
        /// element stays "ok" instead of a size.
        /// </summary>
        public static string GetLocalFileBase64(String path)
        {
            JArray arr = new JArray();
            String text = "";
            String str1 = "ok";
            if (path.Length > 0 && File.Exists(path))
            {
                // The size is whole kilobytes by integer division, so a 2500-byte file gives
                // 2500/1024 = "2" and a 1023-byte file gives "0".
                decimal fileSize = Decimal.Parse((new FileInfo(path).Length / 1024).ToString());
                str1 = fileSize.ToString();
                FileStream fs = null;
                try
                {
                    fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                    byte[] bybuffer = new byte[new FileInfo(path).Length];
                    fs.Read(bybuffer, 0, (int)(new FileInfo(path).Length));
                    // A zero-length file leaves the content as an empty string.
                    if (bybuffer.Length > 0)
                    {
                        text = Convert.ToBase64String(bybuffer);
                    }
                }
                catch (Exception ex)
                {
                    // If opening or reading throws, the content stays empty but the size computed
                    // above is still returned.
                    LogException(ex);
                }
                finally
                {
                    // The stream is closed in finally so the file handle is released on both
                    // success and failure.
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            arr.Add(path);
            arr.Add(text);
            arr.Add(str1);
            str1 = JsonConvert.SerializeObject(arr);
            return str1;
        }
        
        /// <summary>
        /// Runs when the page calls this handler. It reduces the arguments to one string, which is
        /// empty when there are no arguments or the first one has no string value. The reply is not
        /// returned here; it reaches the page later through the script run by BuildSettingsResult.
        /// </summary>
        private void HandleJsCall(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string sendText = "";

            if (e.Arguments.Length > 0)
            {
                bool strSkip = (e.Arguments[0].StringValue == null || string.IsNullOrEmpty(e.Arguments[0].ToString()));
                sendText = (strSkip == true) ? string.Empty : e.Arguments[0].StringValue.ToString();
            }
            else
            {
                sendText = string.Empty;
            }
            // The text is passed as the work item's state, so BuildSettingsResult runs on a pool
            // thread and receives it as obj.
            ThreadPool.QueueUserWorkItem(new WaitCallback(BuildSettingsResult), sendText);
        }

        /// <summary>
        /// 异步执行
        /// </summary>
        /// <param name="obj"></param>
        void BuildSettingsResult(object obj)
        {
            string text = obj.ToString();
            JObject jreturn = new JObject();
            bool success = false;
            string action = "";
            JObject data = new JObject();

            try
            {
                // The casts assume a JSON array of objects. Any other shape throws and ends in the
                // catch branch, which reports the exception message to the page. When nothing can
                // be parsed or the array is empty, ret is false and data is empty.
                JArray codehosts = (JArray)JsonConvert.DeserializeObject(text);
                JArray codehosts2 = new JArray();
                JArray codehosts3 = new JArray();

                if (codehosts != null && codehosts.Count > 0)
                {
                    List<string> names = new List<string>();
                    for (int i = 0; i < codehosts.Count; i++)
                    {
                        JObject ch = (JObject)JsonConvert.DeserializeObject(codehosts[i].ToString());
                        // Only entries that carry both "res" and "devserialnum" use the local
                        // lookup. All other entries are collected for the remote request.
                        if (ch["res"] != null && ch["devserialnum"] != null)
                        {
                            codehosts2.Add(ch);
                            names.Add(ch["names"].ToString());
                        }
                        else
                        {
                            codehosts3.Add(ch);
                        }
                    }
                    if (names.Count > 0)
                    {
                        JObject jresult = ObviNor.Common.SettingsManage.GetSettings(names, "");
                        if (AreEqual(jresult["ret"].ToString(), "ok"))
                        {
                            // The "codehost" field is itself JSON text, keyed by the requested
                            // names.
                            JObject jcodehost = (JObject)JsonConvert.DeserializeObject(jresult["codehost"].ToString());
                            for (int i = 0; i < codehosts2.Count; i++)
                            {
                                if (jcodehost[codehosts2[i]["names"].ToString()] != null)
                                {
                                    // The decoded value is a JSON array of {res, settingnameres}
                                    // items. For example, name "a" with res "r1" and devserialnum
                                    // "d9" finds the item whose res is "r1". It then stores that
                                    // item's settingnameres["d9"] as a string in data["a"], or ""
                                    // when that serial number is absent.
                                    string str = (string)DecodeUrl(jcodehost[codehosts2[i]["names"].ToString()].ToString());
                                    if (string.IsNullOrEmpty(str))
                                    {
                                        str = "[]";
                                    }
                                    JArray jarrsettingnames = (JArray)JsonConvert.DeserializeObject(str);
                                    // When the stored array is empty, the empty array itself is
                                    // returned for that name.
                                    if (jarrsettingnames.Count > 0)
                                    {
                                        for (int j = 0; j < jarrsettingnames.Count; j++)
                                        {
                                            if (AreEqual(jarrsettingnames[j]["res"].ToString(), codehosts2[i]["res"].ToString()))
                                            {
                                                JObject jarrsettingnameres = (JObject)JsonConvert.DeserializeObject(jarrsettingnames[j]["settingnameres"].ToString());
                                                if (jarrsettingnameres[codehosts2[i]["devserialnum"].ToString()] != null)
                                                {
                                                    data[codehosts2[i]["names"].ToString()] = jarrsettingnames[j]["settingnameres"][codehosts2[i]["devserialnum"].ToString()].ToString();
                                                }
                                                else
                                                {
                                                    data[codehosts2[i]["names"].ToString()] = "";
                                                }

                                                // Only the first item whose res matches is used. If
                                                // no item matches, the name gets no entry in data.
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        data[codehosts2[i]["names"].ToString()] = jarrsettingnames;
                                    }
                                    // Success is set as soon as the name exists in the local
                                    // result, even if no res matched.
                                    success = true;
                                }
                            }
                        }
                    }
                    
                    // Only the first remote entry's names value is sent. Any further entries in
                    // codehosts3 do not take part in the request.
                    if (codehosts3.Count > 0)
                    {
                        JObject jobj = new JObject();
                        // The request body combines the site id, user name and serial number from
                        // SystemPara with the requested names.
                        jobj["siteid"] = ObviNor.Common.SystemPara.Siteid;
                        jobj["external_entps"] = ObviNor.Common.SystemPara.UserName;
                        jobj["mtbn"] = ObviNor.Common.SystemPara.SN;
                        jobj["names"] = codehosts3[0]["names"].ToString();
                        string strActionPara = JsonConvert.SerializeObject(jobj);
                        string str = UploadManage.GetUploadData("/mydm/client/get_external_settings_list.php", strActionPara);
                        // An empty response only sets desc. success keeps whatever the local
                        // lookup set.
                        if (str.Length == 0)
                        {
                            LogNet.WriteLog("联网获取数据失败");
                            action = "联网获取数据失败!";
                        }
                        else
                        {
                            JObject jresult = (JObject)JsonConvert.DeserializeObject(str);
                            // On a false ret, the detailed desc from the server goes only to the
                            // log, and the page receives just the prefix.
                            if (!ParseBool(jresult["ret"].ToString()))
                            {
                                LogNet.WriteLog("错误码:"+ jresult["desc"].ToString());
                                action = "错误码:";
                            }
                            else
                            {
                                // The server's data field is URL-encoded JSON array text. It is
                                // decoded and stored whole under the requested name.
                                str = jresult["data"].ToString();
                                str = (string)DecodeUrl(str);
                                if (string.IsNullOrEmpty(str))
                                {
                                    str = "[]";
                                }
                                JArray arr = (JArray)JsonConvert.DeserializeObject(str);
                                data[codehosts3[0]["names"].ToString()] = arr;
                                success = true;
                            }
                        }
                    }
                }
               
                // ret is true if either path succeeded, and desc holds the remote failure message,
                // if any.
                jreturn["ret"] = success;
                jreturn["desc"] = action;
                jreturn["data"] = data;

                // The script is built by placing the serialized result between two resource
                // strings. It runs in the frame found by another resource string, in the browser
                // of ParentForm.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), (string)GetResourceString(6822) + jreturn + (string)GetResourceString(1018));
            }
            catch (Exception ex)
            {
                LogException(ex);
                // The exception message is JSON-serialized so that it appears in the script as a
                // quoted, escaped string literal.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), (string)GetResourceString(6890) + JsonConvert.SerializeObject(ex.Message) + (string)GetResourceString(1018));
            }
        }
    }
}
