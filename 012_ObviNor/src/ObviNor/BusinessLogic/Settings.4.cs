/*
 * Serves script calls from the settings page through Chromium V8 handlers: reading one setting,
 * uploading local files, choosing a local file and posting an operation log to the log service.
 * Most handlers take their input from the first script argument, build a JObject reply and hand it
 * to the page by running a script in a frame of the parent form's browser. selectlocalfile instead
 * returns its value directly through SetReturnValue. Exceptions are logged, and the script-reply
 * handlers then send an error script to the page. InvokeOnMainThread copies its argument into a
 * CallbackState and runs its SendReport on a background task.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using WebTransfer;

namespace ObviNor.BusinessLogic
{
    /// <summary>
    /// 设置菜单
    /// </summary>
    public partial class Settings : JSObject
    {
        #region JS接口方法
        /// <summary>
        /// 加载设置
        /// </summary>
        private void HandleGetSettings(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject jo = new JObject();
            bool issuccess = false;
            string msg = "";
            JObject data = new JObject();
            try
            {
                string para = string.Empty;//查询参数
                // With no usable first argument, para stays empty and the settings query still
                // runs with an empty key.
                if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    para = e.Arguments[0].StringValue;
                }
                List<string> types = new List<string>();//查询的参数类型
                types.Add(para);
                // The query list holds exactly one entry, the requested key.
                JObject res = SettingsManage.GetSettings(types, "");//获取配置信息
                // If the status field does not match, issuccess stays false and data stays empty,
                // but the reply is still sent to the page.
                if (res[GetResourceString(3942)].ToString() == GetResourceString(3024))
                {
                    // The value field holds a JSON string that must be parsed again; the setting
                    // under para is URL-decoded before it is returned.
                    JObject values = JObject.Parse(res[GetResourceString(3954)].ToString());
                    data.Add(para, HttpUtility.UrlDecode(values[para].ToString()));
                    issuccess = true;
                }
                jo.Add(GetResourceString(862), issuccess);
                jo.Add(GetResourceString(890), msg);
                jo.Add(GetResourceString(6046), data);
                // The reply object is placed between two fixed script fragments to form the script
                // that runs in the page.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), GetResourceString(6062) + jo + GetResourceString(1018));//返回数据到网页显示
            }
            catch (Exception ex)
            {
                Logger.LogWrite(ex);
                // The error text is serialized as a JSON string literal, so its quotes are escaped
                // inside the script.
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), GetResourceString(6006) + JsonConvert.SerializeObject(GetResourceString(6034)) + GetResourceString(1018));
            }
        }

        /// <summary>
        /// 在后台任务中处理传入参数
        /// </summary>
        private void InvokeOnMainThread(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The argument is copied into the state before the task starts, so the task reads only
            // state and not the event arguments.
            CallbackState state = new CallbackState();
            state.Owner = this;
            state.para = string.Empty;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                state.para = e.Arguments[0].StringValue;
            }
            // StartNew returns at once and the handler does not wait for SendReport; nothing here
            // sees an exception from the task.
            Task.Factory.StartNew(new Action(state.SendReport));
        }

        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void AddPubOperationLog(int type, int content, string mark, string mark2)
        {
            // Errors are caught and logged here, so a failed log post never reaches the caller.
            try
            {
                JObject jo = new JObject();
                jo.Add(GetResourceString(622), SystemPara.Siteid);
                jo.Add(GetResourceString(6102), GetResourceString(6118));
                jo.Add(GetResourceString(6130), content.ToString());
                jo.Add(GetResourceString(6154), SystemPara.UserName);
                jo.Add(GetResourceString(6178), type.ToString());
                jo.Add(GetResourceString(6202), mark);
                jo.Add(GetResourceString(6232), mark2);
                // The body is sent as compact single-line JSON.
                string para = jo.ToString(Formatting.None);
                string result = (string)PostHttp(SystemPara.LogSystem_URL + GetResourceString(6286), para);
                // An empty response is only written to the local log; the caller is not told.
                if (result.Length == 0)
                {
                    Logger.LogWrite(GetResourceString(6348));
                }
            }
            catch (Exception ex)
            {
                Logger.LogWrite(GetResourceString(6416) + ex);
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        private void HandleUploadData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = string.Empty;//查询参数
            JObject jo = new JObject();
            JArray results = new JArray();
            bool issuccess = false;
            string msg = "";
            string fileurl = "";
            try
            {
                // If there is no argument, no reply script is run at all.
                if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    para = e.Arguments[0].StringValue;
                    JObject po = JObject.Parse(para);
                    // Each entry in the list carries an id and a local path, and the id is echoed
                    // back with the uploaded URL.
                    JArray ja = JArray.Parse(po[GetResourceString(6464)].ToString());
                    for (int i = 0; i < ja.Count; i++)
                    {
                        string id = ja[i][GetResourceString(5206)].ToString();
                        string path = ja[i][GetResourceString(5794)].ToString();
                        string extension = Path.GetExtension(path);
                        // Each file gets its own client, and its stored values are set before the
                        // path; the response is read back only after the path is set.
                        HttpTransferClient client = new HttpTransferClient();
                        SelectIndex(client, 2);
                        SetStoredValue(client, GetResourceString(638), SystemPara.UserName);
                        SetStoredValue(client, GetResourceString(622), SystemPara.Siteid);
                        SetStoredValue(client, GetResourceString(6480), extension);
                        SetStoredValue(client, GetResourceString(654), SystemPara.SN);
                        TrySetValue(client, GetResourceString(6496), path);
                        string response = (string)GetStoredValue(client, GetResourceString(6514));
                        // issuccess turns true once any file succeeds, and msg keeps the last
                        // failure text; with three files where only the second fails, results has
                        // two items, issuccess is true and msg comes from the second file.
                        if (response.Length != 0)
                        {
                            JObject ro = JObject.Parse(response);
                            if (Convert.ToBoolean(ro[GetResourceString(862)].ToString()))
                            {
                                fileurl = ro[GetResourceString(6496)].ToString();
                                JObject item = new JObject();
                                item.Add(GetResourceString(5206), id);
                                item.Add(GetResourceString(5794), fileurl);
                                results.Add(item);
                                issuccess = true;
                            }
                            else
                            {
                                msg = ro[GetResourceString(890)].ToString();
                            }
                        }
                        else
                        {
                            Logger.LogWrite(GetResourceString(790));
                            msg = GetResourceString(820);
                        }
                    }
                    // With an empty list the reply still goes out, with empty results and
                    // issuccess false.
                    jo.Add(GetResourceString(6496), results);
                    jo.Add(GetResourceString(6636), GetResourceString(6654));
                    jo.Add(GetResourceString(862), issuccess);
                    jo.Add(GetResourceString(890), msg);
                    RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), GetResourceString(6718) + jo + GetResourceString(1018));
                }
            }
            catch (Exception ex)
            {
                Logger.LogWrite(ex);
                RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), GetResourceString(6006) + JsonConvert.SerializeObject(GetResourceString(6748)) + GetResourceString(1018));
            }
        }

        /// <summary>
        /// 选择本地文件
        /// </summary>
        public void selectlocalfile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A missing argument gives -1, which is passed on unchanged; only 0 is turned into 1.
            int isallsel = GetIntArgumentsValue(e, 0);
            string strPath = "";
            if (isallsel == 0)
            {
                isallsel = 1;
            }
            // With no parent form, the script receives an empty string instead of file content.
            if (ParentForm == null)
            {
                Logger.LogWrite(GetResourceString(6760));
                SetReturnValue(e, Return(""));
                return;
            }
            strPath = (string)SelectFileFromForm(ParentForm, isallsel);
            // The chosen file's content is returned to the script as Base64.
            SetReturnValue(e, Return(ReadLocalFileBase64(strPath)));
        }

        /// <summary>
        /// 获取整型参数，索引超出参数个数时返回-1
        /// </summary>
        public int GetIntArgumentsValue(CfrV8HandlerExecuteEventArgs e, int index)
        {
            // With one argument, index 0 reads IntValue, while index 1 fails the check (0 < 1) and
            // returns -1.
            if (e.Arguments.Count() - 1 < index)
            {
                return -1;
            }
            return e.Arguments[index].IntValue;
        }

        #endregion
    }
}
