/*
 * Exposes named functions to the JavaScript in an embedded Chromium browser and turns each call
 * into background work or a local action. Most handlers read positional arguments from the V8
 * call, pack them into a JSON object, and queue a ModThreadBack task on the shared
 * PublicData.Instance.InitData.ProcessingTasks list, returning before that work runs. Failures are
 * logged through MyDebug and, in most handlers, reported back by running overallUI.ShowError in
 * the frame named by JSEnvironment.CurrentFrameName. GetIFrameParams and AddIFrameParams read and
 * write a stored value under the key "defaultparam", and PlayMp3 caches an audio file locally and
 * plays it.
 */
using TalleRel.Common;
using TalleRel.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Chromium;
using Chromium.Remote.Event;
using System.Web;

namespace TalleRel.BusinessLogic
{
    public partial class HistoricalRecordBLL : JSObject
    {
        /// <summary>
        /// Set once by the constructor; every handler goes through it to reach the browser and run
        /// script back in the page.
        /// </summary>
        private frmMain MainForm;

        public HistoricalRecordBLL(frmMain parentForm)
        {
            CreateInstance(this);
            MainForm = parentForm;
            // The string passed to AddFunction is the name page script calls, and its Execute
            // event is wired to the handler of the same name. Renaming either string or handler
            // silently breaks the page call.
            base.AddFunction("ExecuteURLInfo").Execute += new CfrV8HandlerExecuteEventHandler(ExecuteURLInfo);
            base.AddFunction("ExecuteIFrameFunction").Execute += new CfrV8HandlerExecuteEventHandler(ExecuteIFrameFunction);
            base.AddFunction("ExecuteFrameRequest").Execute += new CfrV8HandlerExecuteEventHandler(ExecuteFrameRequest);
            base.AddFunction("GetIFrameParams").Execute += new CfrV8HandlerExecuteEventHandler(GetIFrameParams);
            base.AddFunction("AddIFrameParams").Execute += new CfrV8HandlerExecuteEventHandler(AddIFrameParams);
            base.AddFunction("QueryRecordList").Execute += new CfrV8HandlerExecuteEventHandler(QueryRecordList);
            base.AddFunction("QueryRecordInfo").Execute += new CfrV8HandlerExecuteEventHandler(QueryRecordInfo);
            base.AddFunction("PlayMp3").Execute += new CfrV8HandlerExecuteEventHandler(PlayMp3); 
            base.AddFunction("RefreshRecords").Execute += new CfrV8HandlerExecuteEventHandler(RefreshRecords);
            base.AddFunction("SynchroData").Execute += new CfrV8HandlerExecuteEventHandler(SynchroData); 
            // Further functions are registered here, using the same form.
            AddVoiceAndSettingFunctions(parentForm);
        }

        /// <summary>
        /// 用于执行远程HTTP请求
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExecuteURLInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The call must supply twelve positional arguments in this order: URL, request type,
            // JSON body, content type, callback name, headers, encoding, frame name, processing
            // procedure, error callback, timeout and iFrameParams. Positions 10 and 11 must parse
            // as integers.
            string url, requestType, jsonValue, contentType, nextFunction, headers, encoding, frameName, processingProcedure, errorFunction;
            int timeout, iFrameParams;
            //判断 查询内容是否不为空
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                url = e.Arguments[0].ToString();
                requestType = e.Arguments[1].ToString();
                jsonValue = e.Arguments[2].ToString();
                contentType = e.Arguments[3].ToString();
                nextFunction = e.Arguments[4].ToString();
                headers = e.Arguments[5].ToString();
                encoding = e.Arguments[6].ToString();
                frameName = e.Arguments[7].ToString();
                processingProcedure = e.Arguments[8].ToString();
                errorFunction = e.Arguments[9].ToString();
                timeout = int.Parse(e.Arguments[10].ToString());
                iFrameParams = int.Parse(e.Arguments[11].ToString());
                try
                {
                    // The JSON keys are the contract with whatever consumes this task. All values
                    // go in as strings except Timeout and IFrameParams, which are numbers, for
                    // example "Timeout": 30000.
                    JObject modObj = new JObject();
                    modObj.Add("URL", url);
                    modObj.Add("RequestType", requestType);
                    modObj.Add("JSONValue", jsonValue);
                    modObj.Add("ContentType", contentType);
                    modObj.Add("NextFunction", nextFunction);
                    modObj.Add("Headers", headers);
                    modObj.Add("Encoding", encoding);
                    modObj.Add("FrameName", frameName);
                    modObj.Add("ProcessingProcedure", processingProcedure);
                    modObj.Add("ErrorFunction", errorFunction);
                    modObj.Add("Timeout", timeout);
                    modObj.Add("IFrameParams", iFrameParams);
                    //创建模块进程对象
                    ModThreadBack modBack = new ModThreadBack();
                    // The task name is prefixed with "HistoricalRecord/", unlike the other
                    // handlers here. Only the request description is queued; no HTTP request is
                    // made on this thread.
                    modBack.TaskName = "HistoricalRecord/ExecuteURLInfo";
                    modBack.RequestPara = modObj.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("用于执行远程HTTP请求发生错误：", ex);
                    // JavaScriptStringEncode escapes quotes and backslashes in the exception
                    // message so it can sit inside the single-quoted literal without ending the
                    // script string early.
                    MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("overallUI.ShowError('用于执行远程HTTP请求发生错误：" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','warning','info')");
                }
            }
            else
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('请传入请求参数！','warning','info')");
        }


        /// <summary>
        /// 执行iframe交互函数(已实现仅总框架到子frame的单路通信)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExecuteIFrameFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects two arguments: the name of the function to run in the child frame, and its
            // parameters passed through as a string.
            string functionName, parameters;
            JObject modObj;
            try
            {
                //判断 查询内容是否不为空
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    functionName = e.Arguments[0].ToString();
                    parameters = e.Arguments[1].ToString();
                    modObj = new JObject();
                    modObj.Add("FunctionName", functionName);
                    // The key is "Params" here but "Parameters" in ExecuteFrameRequest. Consumers
                    // of the two task names read different keys.
                    modObj.Add("Params", parameters);
                    //创建模块进程对象
                    ModThreadBack modBack = new ModThreadBack();
                    // Unlike ExecuteURLInfo, this name has no "HistoricalRecord/" prefix, so the
                    // consumer must match the bare name.
                    modBack.TaskName = "ExecuteIFrameFunction";
                    modBack.RequestPara = modObj.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
                }
                else MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("overallUI.ShowError('请传入请求参数！','warning','info')");
            }
            catch (Exception ex)
            {
                MyDebug.debug("执行iframe交互函数发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('执行iframe交互函数发生错误：" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','warning','info')");
            }
        }


        /// <summary>
        /// 执行frame请求函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExecuteFrameRequest(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects four arguments: function name, parameters, target frame name and error
            // callback name.
            string functionName, parameters, frameName, errorFunction;
            JObject modObj;
            try
            {
                //判断 查询内容是否不为空
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    functionName = e.Arguments[0].ToString();
                    parameters = e.Arguments[1].ToString();
                    frameName = e.Arguments[2].ToString();
                    errorFunction = e.Arguments[3].ToString();
                    modObj = new JObject();
                    modObj.Add("FunctionName", functionName);
                    // Every value is stored as a string, so parameters arrive at the consumer as
                    // text, not as nested JSON.
                    modObj.Add("Parameters", parameters);
                    modObj.Add("FrameName", frameName);
                    modObj.Add("ErrorFunction", errorFunction);
                    //创建模块进程对象
                    ModThreadBack modBack = new ModThreadBack();
                    modBack.TaskName = "ExecuteFrameRequest";
                    modBack.RequestPara = modObj.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
                }
                else MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("overallUI.ShowError('请传入请求参数！','warning','info')");
            }
            catch (Exception ex)
            {
                MyDebug.debug("执行frame请求函数发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('执行frame请求函数发生错误：" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','warning','info')");
            }
        }


        /// <summary>
        /// 获取iframe参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetIFrameParams(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Pushes the stored parameter text into the page synchronously instead of queuing a
            // task.
            string iFrameParams;
            try
            {
                // Trim makes a value of only whitespace count as empty.
                iFrameParams = PublicClass.Read("defaultparam").Trim();
                // An empty stored value is replaced by new JArray().ToString(), which is "[]". The
                // result is assigned as a quoted string, so main.iFrameParams always receives
                // text. Stored blank gives main.iFrameParams = '[]'.
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("main.iFrameParams ='" +
                        HttpUtility.JavaScriptStringEncode(iFrameParams.Length == 0 ? new JArray().ToString() : iFrameParams) + "'");
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取iframe参数发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('获取iframe参数发生错误！','warning','info')");
            }
        }

        /// <summary>
        /// 更改iframe参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddIFrameParams(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Overwrites the value that GetIFrameParams reads back under the same key.
            try
            {
                // Save takes the value first and the key second. There is no argument check, so a
                // call without arguments throws and is only logged, with no message shown to the
                // page.
                PublicClass.Save(e.Arguments[0].ToString(), "defaultparam");
            }
            catch (Exception ex)
            {
                MyDebug.debug("更改iframe参数发生错误：", ex);
            }
        }

        /// <summary>
        /// 查询记录列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void QueryRecordList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects three arguments: record type, record id and the name of the function to
            // receive the result.
            string recordType, recordId, functionName;
            JObject modObj;
            try
            {
                //判断 查询内容是否不为空
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    recordType = e.Arguments[0].ToString();
                    recordId = e.Arguments[1].ToString();
                    functionName = e.Arguments[2].ToString();
                    modObj = new JObject();
                    // The site id comes from SystemPara.Siteid, not from the page, so script
                    // cannot query another site through this call.
                    modObj.Add("SiteId", SystemPara.Siteid);
                    modObj.Add("RecordType", recordType);
                    modObj.Add("RecordId", recordId);
                    modObj.Add("FunctionName", functionName);
                    //创建模块进程对象
                    ModThreadBack modBack = new ModThreadBack();
                    modBack.TaskName = "QueryRecordList";
                    modBack.RequestPara = modObj.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
                }
                else MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("overallUI.ShowError('请传入请求参数！','warning','info')");
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询记录列表发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('查询记录列表发生错误','warning','info')");
            }
        }

        /// <summary>
        /// 查询记录信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void QueryRecordInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string recordId, functionName;
            JObject modObj;
            try
            {
                //判断 查询内容是否不为空
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    // Expects two arguments: record id and the callback function name.
                    recordId = e.Arguments[0].ToString();
                    functionName = e.Arguments[1].ToString();
                    modObj = new JObject();
                    modObj.Add("SiteId", SystemPara.Siteid);
                    modObj.Add("RecordId", recordId);
                    modObj.Add("FunctionName", functionName);
                    //创建模块进程对象
                    ModThreadBack modBack = new ModThreadBack();
                    modBack.TaskName = "QueryRecordInfo";
                    modBack.RequestPara = modObj.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
                }
                else MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                        .ExecuteJavaScript("overallUI.ShowError('请传入请求参数！','warning','info')");
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询记录信息发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('查询记录信息发生错误','warning','info')");
            }
        }

        /// <summary>
        /// 播放Mp3音效
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PlayMp3(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Runs on the calling thread: it may download and then play before returning.
            string filePath,fileName, path;
            try
            {
                filePath = HttpUtility.UrlDecode(e.Arguments[0].ToString()).Replace("file:///", "");
                string[] filePaths = filePath.Split('/');
                // Path.GetFileName also drops any backslash-separated part of that segment, so the
                // name cannot point into another folder.
                fileName = Path.GetFileName(filePaths[filePaths.Length - 1]);
                // A URL ending in '/' yields an empty name, and "." or ".." would resolve to a
                // folder. In all three cases nothing is played.
                if (fileName.Length == 0 || fileName == "." || fileName == "..")
                    return;
                // The default cache folder is "audio" under the user's Personal folder. A
                // non-empty SystemPara.ErrorPath replaces that base.
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\audio\";
                if (SystemPara.ErrorPath.Length > 0)
                    path = SystemPara.ErrorPath + @"\audio\";
                if (!Directory.Exists(path)) 
                    Directory.CreateDirectory(path);
                // Files are cached by name only. If a file with that name already exists, it is
                // played as is and never fetched again, even if the remote file changed.
                if (!File.Exists(path + fileName))
                {
                    // The decoded path, not the original argument, is the download source.
                    HttpUtil.HttpDownloadFile(filePath, path + fileName);
                }
                Mp3Util mp3 = new Mp3Util();
                mp3.FileName = path + fileName;
                // Playback starts from a freshly created Mp3Util for each call, pointed at the
                // cached copy.
                mp3.play();
            }
            catch (Exception ex)
            {
                // Download and playback failures are only logged; the page gets no error message.
                MyDebug.debug("播放Mp3音效发生错误：", ex);
            }
        }

        /// <summary>
        /// 刷新记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshRecords(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Ignores any arguments from the page.
            try
            {
                JObject modObj = new JObject();
                modObj.Add("SiteId", SystemPara.Siteid);
                // Condition is always an empty string, so the consumer receives no filter from
                // this handler.
                modObj.Add("Condition", "");
                //创建模块进程对象
                ModThreadBack modBack = new ModThreadBack();
                modBack.TaskName = "RefreshRecords";
                modBack.RequestPara = modObj.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("刷新记录发生错误：", ex);
                MainForm.Chromium.Browser.GetFrame(JSEnvironment.CurrentFrameName)
                    .ExecuteJavaScript("overallUI.ShowError('刷新记录发生错误','warning','info')");
            }
        }


        /// <summary>
        /// 执行同步数据函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //创建模块进程对象
            ModThreadBack modBack = new ModThreadBack();
            modBack.TaskName = "SynchroData";
            // No request data is sent; the task name alone tells the consumer what to do.
            modBack.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modBack);
        }


    }
}
