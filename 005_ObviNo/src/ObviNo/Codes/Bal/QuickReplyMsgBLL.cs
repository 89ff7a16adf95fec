/*
 * Lets the page in the embedded Chromium browser manage auto-reply messages, keywords and
 * materials through the application's service layer. The constructor exposes a set of named
 * JavaScript functions; each On* handler takes the first JavaScript argument as JSON text and
 * hands it to a thread-pool worker. The worker calls ServiceHelper.AutoReplayAPI with an operation
 * name and the parsed JSON, turning any exception into an error result. Before that call, the add
 * and update workers for messages, keywords and materials may first save an embedded base64 image
 * to a local file and upload it, then swap the upload result into the payload. Every path that
 * writes back appends the result JSON to the value of the 'cgi_logs' element in the 'mainFrame'
 * frame.
 */
using ObviNo.Codes.Common;
using ObviNo.Codes.Model;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;

namespace ObviNo.Codes.Bal
{
    /// <summary>
    /// A JSObject whose registered functions become callable from page script; all replies go back
    /// asynchronously by running script, never as a return value of the JavaScript call.
    /// </summary>
    public class QuickReplyMsgBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Holds the form that owns the Chromium control, which each worker uses to reach the
        /// 'mainFrame' frame and write its result.
        /// </summary>
        private frmMain mainForm;

        /// <summary>
        /// Registers thirteen JavaScript function names, each bound to one handler. The JavaScript
        /// names are what page script must call and do not always match the handler names; for
        /// example "keyword_reload" maps to OnGetKeywordsList. Renaming one of these strings breaks
        /// the page's calls.
        /// </summary>
        internal QuickReplyMsgBLL(frmMain parentForm)
        {
            // Each AddFunction returns a function object whose Execute event fires when page
            // script calls that name.
            AddFunction("ReloadAutoMessageList").Execute += OnGetAutoMsg;

            AddFunction("DeleteAuto").Execute += OnDelAutoMsg;

            AddFunction("toggleAutoMsgIsEnable").Execute += OnSetIsEnable;

            AddFunction("addAutoMessage").Execute += OnAddAutoMsg;

            AddFunction("updateAutoMessage").Execute += OnUpdateAutoMsg;

            AddFunction("keyword_reload").Execute += OnGetKeywordsList;

            AddFunction("addKeyword").Execute += OnAddKeywords;

            AddFunction("updateKeyword").Execute += OnUpdateKeywords;

            AddFunction("keyword_delete").Execute += OnDeleteKeywords;

            AddFunction("material_reload").Execute += OnGetMaterialList;

            AddFunction("addMaterial").Execute += OnAddMaterial;

            AddFunction("updateMaterial").Execute += OnUpdateMaterial;

            AddFunction("material_delete").Execute += OnDeleteMaterial;

            // Workers read mainForm only on thread-pool threads, which start after the constructor
            // has returned and this assignment has been made.
            mainForm = parentForm;
        }

        //获取
        private void OnGetAutoMsg(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // A call with no arguments, or with a null argument list, is ignored, and the page
            // gets no reply at all.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            // Only the first argument is used and it is turned into a string, so the page must
            // pass the JSON as text; further arguments are ignored.
            string jsonpara = ((object[])m.Arguments)[0].ToString();

            // The service call runs on a thread-pool thread so the JavaScript call returns at
            // once; when several calls are in flight, their results can arrive in any order.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetAutoMsgByServer), jsonpara);
        }
        /// <summary>
        /// Asks the service for the message list with the page's JSON as parameters. If parsing or
        /// the call throws, a new result model holding only the exception message is built instead,
        /// so the page always gets a reply.
        /// </summary>
        public void GetAutoMsgByServer(Object obj)
        {
            SetParaResultModel model;

            try
            {
                // JObject.Parse throws on text that is not valid JSON, which lands in the catch
                // below.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("获取消息列表", (JObject)JObject.Parse(obj.ToString()));
            }
            catch (Exception ex)
            {
                // The model is created only here because on the success path it comes from the
                // service call.
                model = new SetParaResultModel();
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL GetAutoMsgByServer");
            }

            // Runs after the try block, so it executes on both success and failure.
            // JsonConvert.ToString with a single-quote delimiter escapes the JSON into a
            // JavaScript string literal, which is then appended with += to the element's existing
            // value rather than replacing it.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //删除
        private void OnDelAutoMsg(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Same guard as the other handlers: with no usable first argument nothing is queued.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(DelAutoMsgByServer), jsonpara);
        }
        /// <summary>
        /// Passes the page's JSON unchanged to the delete operation and reports the outcome the
        /// same way as the list call.
        /// </summary>
        public void DelAutoMsgByServer(Object jsonpara)
        {
            // Created up front so the catch block can write errmsg into it; on success it is
            // replaced by the service's result.
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("删除消息", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL DelAutoMsgByServer");
            }

            // Error and success results both go through the same append to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //开关
        private void OnSetIsEnable(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Ignores calls that have no arguments.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetIsEnable), jsonpara);
        }
        /// <summary>
        /// Sends the enable/disable request as given by the page; no field in the JSON is read or
        /// changed here.
        /// </summary>
        public void AsyncSetIsEnable(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                // The operation name string selects which service action AutoReplayAPI performs.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("消息开关", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncSetIsEnable");
            }

            // Appends the result to 'cgi_logs' even when the request failed.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //新增
        private void OnAddAutoMsg(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // A call without arguments produces no reply.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AddAutoMsgByServer), jsonpara);
        }
        /// <summary>
        /// Adds an auto-reply message. For replytype 101 or 107, when the message is not a positive
        /// number, it is treated as a JSON object whose replytext holds base64 image data; that
        /// data is written to a local PNG, uploaded, and replaced by the upload result before the
        /// add request is sent.
        /// </summary>
        public void AddAutoMsgByServer(Object jsonpara)
        {
            // Kept as a fresh model so that an exception from parsing, saving, uploading or the
            // service call can be reported through errmsg.
            SetParaResultModel model = new SetParaResultModel();
            try
            {
                // The payload is parsed once and then edited in place, so the later replymsg
                // assignment changes what is sent.
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                // replymsg is read as a string; for the image case it is itself JSON text nested
                // inside the payload.
                var replymsg = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var replytype = LrExtend.ToInt(jobj["replytype"]);

                // uploadfile_path is passed straight to UploadFile and is not otherwise checked
                // here.
                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                // Only replytype 101 and 107 take the upload path; for every other type the
                // payload is sent as received.
                if (replytype == 101)
                {
                    // A replymsg that LrExtend.ToInt turns into a positive number skips the upload
                    // and is sent unchanged; anything else must parse as a JSON object or the
                    // parse below throws into the catch.
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        // A new GUID per call gives each saved image its own file name under
                        // CustomExpressionImagePath, so concurrent calls do not overwrite each
                        // other's files.
                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        // The image must already be on disk at imgpath, which is why the save
                        // comes first.
                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        // A non-zero code counts as failure; throwing here skips the service call
                        // and reports errmsg from the upload result to the page.
                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        // On success the base64 replytext is replaced by the upload's data value.
                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        // The edited object is written back as a JSON string, keeping replymsg a
                        // string inside the payload.
                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }
                else if (replytype == 107)
                {
                    // Same steps as the 101 branch: a non-positive replymsg is parsed, its
                    // replytext saved, uploaded and replaced.
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }

                // The payload is serialized and parsed again, so the service receives a new
                // JObject built from the edited payload.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("新增消息", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AddAutoMsgByServer");
            }

            // One reply per call whether the add worked or not.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //修改
        private void OnUpdateAutoMsg(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Calls without arguments are dropped without a reply.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateAutoMsgByServer), jsonpara);
        }
        /// <summary>
        /// Updates an auto-reply message using the same image handling as AddAutoMsgByServer, then
        /// calls the update operation; only the operation name and the log label differ.
        /// </summary>
        public void UpdateAutoMsgByServer(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                var replymsg = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var replytype = LrExtend.ToInt(jobj["replytype"]);

                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                // Both the 101 and 107 branches run identical steps; a change to one usually has
                // to be made in both, and in the add and keyword workers as well.
                if (replytype == 101)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }
                else if (replytype == 107)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }

                // Sent only after any upload has finished and replaced replytext; an upload
                // failure never reaches this line.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("更新消息", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL UpdateAutoMsgByServer");
            }

            // Appends the update result or error to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //获取
        private void OnGetKeywordsList(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // No arguments means no keyword list request and no reply.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetKeywordsList), jsonpara);
        }
        /// <summary>
        /// Fetches the keyword list with the page's JSON passed through unchanged.
        /// </summary>
        public void AsyncGetKeywordsList(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("获取关键词列表", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncGetKeywordsList");
            }

            // The list comes back as JSON appended to 'cgi_logs', like every other result.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //新增
        private void OnAddKeywords(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Ignored when called without arguments.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncAddKeywords), jsonpara);
        }
        /// <summary>
        /// Adds a keyword reply. Its payload uses the same replymsg, replytype and uploadfile_path
        /// fields as the message workers, and image replytext is uploaded and replaced in the same
        /// way before the call.
        /// </summary>
        public void AsyncAddKeywords(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                var replymsg = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var replytype = LrExtend.ToInt(jobj["replytype"]);

                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                // Only types 101 and 107 have replymsg inspected; other types go straight to the
                // service call.
                if (replytype == 101)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }
                else if (replytype == 107)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }

                // Unlike the message operations, this operation name is an English identifier; it
                // must match what AutoReplayAPI accepts.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("addKeyword", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                // The exception message becomes the reply's errmsg, and the full exception is
                // written to the error log.
                model.errmsg = ex.Message;

                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncAddKeywords");
            }

            // Reports the add result to the page.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //修改
        private void OnUpdateKeywords(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // A call with no arguments is skipped.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncUpdateKeywords), jsonpara);
        }
        /// <summary>
        /// Updates a keyword reply with the same upload-and-replace steps as AsyncAddKeywords
        /// before calling the update operation.
        /// </summary>
        public void AsyncUpdateKeywords(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                var replymsg = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var replytype = LrExtend.ToInt(jobj["replytype"]);

                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                // For 101 the nested message is parsed with JObject.Parse, which throws on invalid
                // JSON.
                if (replytype == 101)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        var ALreplymsg = (JObject)JObject.Parse(replymsg);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }
                else if (replytype == 107)
                {
                    if (LrExtend.ToInt(replymsg) <= 0)
                    {
                        // This branch builds the object with LrExtend.ToJObject(replymsg, true)
                        // instead of JObject.Parse, so its handling of bad input depends on that
                        // helper rather than on Json.NET's parser.
                        var ALreplymsg = LrExtend.ToJObject(replymsg, true);

                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, (string)LrExtend.ToObjectString(ALreplymsg["replytext"]));

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }

                // The edited payload is sent under the "updateKeyword" operation name.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("updateKeyword", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;

                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncUpdateKeywords");
            }

            // Appends the update outcome to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //删除
        private void OnDeleteKeywords(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Calls without arguments do nothing.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteKeywords), jsonpara);
        }
        /// <summary>
        /// Deletes a keyword using the page's JSON as given; nothing is parsed beyond checking that
        /// it is a JSON object.
        /// </summary>
        public void AsyncDeleteKeywords(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("keyword_delete", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncDeleteKeywords");
            }

            // Success and failure are both appended to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //获取
        private void OnGetMaterialList(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // An empty argument list produces no request.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetMaterialList), jsonpara);
        }
        /// <summary>
        /// Fetches the material list and uses the request's getmaterialtype field to decide whether
        /// to report the result. Values 0 and 1 each append the result to 'cgi_logs'; for any other
        /// value the result is not written to the page.
        /// </summary>
        public void AsyncGetMaterialList(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            // Starts at 0 so that if parsing fails before the field is read, the error result is
            // still reported through the 0 branch.
            var getmaterialtype = 0;

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                // For example, a request containing "getmaterialtype": 1 sets this to 1, which
                // selects the second branch below.
                getmaterialtype = LrExtend.ToInt(jobj["getmaterialtype"]);

                // The original JSON text is parsed again and sent, so the service receives the
                // request exactly as the page sent it.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("获取素材列表", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncGetMaterialList");
            }

            // Both branches currently run the same script, so 0 and 1 produce the same output.
            if (getmaterialtype == 0)
            {
                mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
            }
            else if (getmaterialtype == 1)
            {
                mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
            }
        }

        //新增
        private void OnAddMaterial(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Skips calls that carry no argument.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncAddMaterial), jsonpara);
        }
        /// <summary>
        /// Adds a material. It decides on an upload by checking the text instead of by number: for
        /// 101 the whole replymsg is checked, and for 107 the replytext inside the nested JSON is
        /// checked. Only text that begins with {"link" is saved to a PNG, uploaded, and replaced by
        /// the upload result.
        /// </summary>
        public void AsyncAddMaterial(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                var msgdata = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var msgtype = LrExtend.ToInt(jobj["replytype"]);

                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                // Types other than 101 and 107 are sent without any change.
                if (msgtype == 101)
                {
                    // StartsWith is case- and culture-sensitive here; any other content is kept as
                    // is. If msgdata were null, this call would throw into the catch.
                    if (msgdata.StartsWith("{\"link\""))
                    {
                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, msgdata);

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        // For 101 the upload result replaces replymsg directly as a plain string,
                        // not as nested JSON.
                        jobj["replymsg"] = uploadModel.data.ToString();
                    }
                }
                else if (msgtype == 107)
                {
                    // For 107, replymsg must be JSON text containing replytext; invalid JSON
                    // throws and is reported as errmsg.
                    var ALreplymsg = (JObject)JObject.Parse(msgdata);

                    var replytext = (string)LrExtend.ToObjectString(ALreplymsg["replytext"]);

                    // Only replytext beginning with {"link" is uploaded; any other replytext
                    // leaves replymsg exactly as received.
                    if (replytext.StartsWith("{\"link\""))
                    {
                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, replytext);

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();

                        // Written back only after a successful upload, as nested JSON text.
                        jobj["replymsg"] = ALreplymsg.ToString();
                    }
                }

                // Sends the possibly edited payload to the add-material operation.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("新增素材", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncAddMaterial");
            }

            // Appends the add result to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //修改
        private void OnUpdateMaterial(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // No argument, no request.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncUpdateMaterial), jsonpara);
        }
        /// <summary>
        /// Updates a material. Content beginning with {"link" is uploaded and replaced as in
        /// AsyncAddMaterial; other content is cut down to the part after its last '/' before the
        /// update is sent.
        /// </summary>
        public void AsyncUpdateMaterial(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                var jobj = (JObject)JObject.Parse(jsonpara.ToString());

                var msgdata = (string)LrExtend.ToObjectString(jobj["replymsg"]);

                var msgtype = LrExtend.ToInt(jobj["replytype"]);

                var uploadfile_path = (string)LrExtend.ToObjectString(jobj["uploadfile_path"]);

                if (msgtype == 101)
                {
                    if (msgdata.StartsWith("{\"link\""))
                    {
                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, msgdata);

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        jobj["replymsg"] = uploadModel.data.ToString();
                    }
                    else
                    {
                        // LastIndexOf returns -1 when there is no '/', so the length becomes 0 and
                        // the prefix is empty. For "x/y/a.png" the last '/' is at index 3, so the
                        // prefix is "x/y/".
                        var fileprefix = msgdata.Substring(0, msgdata.LastIndexOf("/") + 1);

                        // With prefix "x/y/" the value becomes "a.png"; with no '/' the text is
                        // sent unchanged. Replace removes every occurrence of the prefix, not only
                        // the leading one.
                        jobj["replymsg"] = fileprefix.Length == 0 ? msgdata : msgdata.Replace(fileprefix, "");
                    }
                }
                else if (msgtype == 107)
                {
                    // For 107 the nested JSON must parse, or the whole update is reported as an
                    // error.
                    var ALreplymsg = (JObject)JObject.Parse(msgdata);

                    var replytext = (string)LrExtend.ToObjectString(ALreplymsg["replytext"]);

                    if (replytext.StartsWith("{\"link\""))
                    {
                        var imgpath = AsApplication.CustomExpressionImagePath + Guid.NewGuid().ToString() + "." + "png";

                        //base64 图片文件 先转成文件，才能上传
                        ImageUtil.SaveBase64Image(imgpath, replytext);

                        var uploadModel = ServiceHelper.UploadFile(imgpath, uploadfile_path);

                        if (uploadModel.code != 0)
                        {
                            throw new Exception(uploadModel.errmsg);
                        }

                        ALreplymsg["replytext"] = uploadModel.data.ToString();
                    }
                    else
                    {
                        // Same trimming as the 101 branch, applied to replytext: "x/y/a.png"
                        // becomes "a.png", and text without '/' is kept.
                        var fileprefix = replytext.Substring(0, replytext.LastIndexOf("/") + 1);

                        ALreplymsg["replytext"] = fileprefix.Length == 0 ? replytext : replytext.Replace(fileprefix, "");
                    }

                    // Runs in both 107 cases, so replymsg is always rewritten here, even when only
                    // the path was trimmed.
                    jobj["replymsg"] = ALreplymsg.ToString();
                }

                // Sends the edited payload to the update-material operation.
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("更新素材", (JObject)JObject.Parse(jobj.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncUpdateMaterial");
            }

            // Appends the update result or error to 'cgi_logs'.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }

        //删除
        private void OnDeleteMaterial(object e, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs m)
        {
            // Calls without arguments are dropped.
            if (m.Arguments == null)
                return;
            if (m.Arguments.Length == 0)
                return;

            string jsonpara = ((object[])m.Arguments)[0].ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteMaterial), jsonpara);
        }
        /// <summary>
        /// Deletes a material with the page's JSON passed through unchanged.
        /// </summary>
        public void AsyncDeleteMaterial(Object jsonpara)
        {
            SetParaResultModel model = new SetParaResultModel();

            try
            {
                model = (SetParaResultModel)ServiceHelper.AutoReplayAPI("删除素材", (JObject)JObject.Parse(jsonpara.ToString()));
            }
            catch (Exception ex)
            {
                model.errmsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "QuickReplyMsgBLL AsyncDeleteMaterial");
            }

            // Last of the thirteen reply paths: the delete result is appended to 'cgi_logs'
            // whether the call worked or threw.
            mainForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript("document.getElementById('cgi_logs').value+=" + JsonConvert.ToString(model.GetJson()?.ToString(), '\''));
        }
    }
}
