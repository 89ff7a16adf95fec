/*
 * Exposes five functions that page JavaScript can call on a Chromium JS object, each taking one
 * string argument. Each handler only checks that argument and queues a thread-pool worker, so the
 * page call returns before any work is done. Four workers pass the string to a DaoVideo method and
 * send the result back by running a named JavaScript function in the "main-iframe" frame of the
 * parent form's browser. The PlayVideo worker instead reads a share_url from the string as JSON
 * and opens it outside the application.
 */
using System;
using Net.HtmlUI;
using System.Threading;
using MivoLia.Codes.Dal;
using MivoLia.Codes.Common;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 视频相关异步接口
    /// </summary>
    public partial class CefAsyncVideo : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CefAsyncVideo(frmMain parentForm)
        {
            // Workers use this form's Chromium browser to return results, so it is stored before
            // any function is registered.
            m_ParentForm = parentForm;

            // Each name given to AddFunction is what page script calls on this object; the
            // handlers attached here only read the argument and queue work.
            this.AddFunction("GetVideoData").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetVideoData);
            this.AddFunction("GetVideoComment").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetVideoComment);
            this.AddFunction("GetVideoCommentReply").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetVideoCommentReply);
            this.AddFunction("ReplyComment").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(ReplyComment);
            this.AddFunction("PlayVideo").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(PlayVideo);
        }

        /// <summary>
        /// 调用js获取视频数据
        /// </summary>
        private void GetVideoData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string callback = null;
            // A call with no arguments, or whose first argument has a null StringValue, is
            // dropped: nothing is queued and no JavaScript function is ever run in reply.
            if(e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                callback = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            // The argument string becomes the work item's state and reaches the worker as para.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetVideoDataFunc), callback);
        }

        /// <summary>
        /// 异步调用JS获取视频数据
        /// </summary>
        private void AsyncGetVideoDataFunc(object para)
        {
            string js = "";

            try
            {
                // The returned text is pasted unchanged as the JavaScript call's argument, so it
                // must already be a valid JS expression; a JSON object "{...}" gives
                // AsyncGetVideoDataFunc({...}).
                js = (string)DaoVideo.GetVideoData(para.ToString());
            }
            catch(Exception e)
            {
                // After an error js is still "", and the page function is still called, with no
                // argument: AsyncGetVideoDataFunc().
                ErrorLog.AddLog("获取视频信息表格：" + e.Message);
            }

            // Runs on the pool thread; page script in the "main-iframe" frame must define
            // AsyncGetVideoDataFunc.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoDataFunc(" + js + ")");
        }

        /// <summary>
        /// 调用js获取视频评论
        /// </summary>
        private void GetVideoComment(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string callback = null;

            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                callback = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetVideoCommentFunc), callback);
        }

        /// <summary>
        /// 异步调用JS获取视频评论
        /// </summary>
        private void AsyncGetVideoCommentFunc(object para)
        {
            string js = "";

            try
            {
                // Same pattern as the video-data worker: the result text becomes the JavaScript
                // argument.
                js = (string)DaoVideo.GetVideoComment(para.ToString());
            }
            catch (Exception e)
            {
                ErrorLog.AddLog("获取视频评论：" + e.Message);
            }

            // Unlike the data and reply-list workers, this callback name ends in CallBack, so page
            // script must define AsyncGetVideoCommentFuncCallBack.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoCommentFuncCallBack(" + js + ")");
        }

        /// <summary>
        /// 调用js获取视频评论回复
        /// </summary>
        private void GetVideoCommentReply(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string callback = null;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                callback = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetVideoCommentReplyFunc), callback);
        }

        /// <summary>
        /// 异步调用JS获取视频评论的回复列表
        /// </summary>
        private void AsyncGetVideoCommentReplyFunc(object para)
        {
            string js = "";

            try
            {
                // The worker for the reply list of a comment, same pattern as the other data
                // workers.
                js = (string)DaoVideo.GetVideoCommentReply(para.ToString());
            }
            catch (Exception e)
            {
                ErrorLog.AddLog("获取视频评论回复列表：" + e.Message);
            }

            // This worker reuses its own method name as the JavaScript function it calls.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetVideoCommentReplyFunc(" + js + ")");
        }

        /// <summary>
        /// 调用js回复视频评论
        /// </summary>
        private void ReplyComment(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string callback = null;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                callback = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncReplyCommentFunc), callback);
        }

        /// <summary>
        /// 异步调用JS回复视频评论
        /// </summary>
        private void AsyncReplyCommentFunc(object para)
        {
            string js = "";

            try
            {
                // Submitting a reply also returns text that is sent back as the JavaScript
                // argument.
                js = (string)DaoVideo.ReplyComment(para.ToString());
            }
            catch (Exception e)
            {
                ErrorLog.AddLog("回复视频评论：" + e.Message);
            }

            // Page script must define AsyncReplyCommentFuncCallBack to get the outcome.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncReplyCommentFuncCallBack(" + js + ")");
        }

        /// <summary>
        /// 调用js播放视频
        /// </summary>
        private void PlayVideo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string callback = null;
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null)
            {
                callback = e.Arguments[0].StringValue.ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncPlayVideoFunc), callback);
        }

        /// <summary>
        /// 异步调用JS播放视频
        /// </summary>
        private void AsyncPlayVideoFunc(object para)
        {
            string shareUrl = "";

            try
            {
                // para must be a JSON object with a share_url key; invalid JSON or a missing key
                // throws before shareUrl is set, so the catch block opens nothing.
                Newtonsoft.Json.Linq.JObject jobj = Newtonsoft.Json.Linq.JObject.Parse(para.ToString());

                shareUrl = jobj["share_url"].ToString();

                Uri shareUri;
                if (!Uri.TryCreate(shareUrl, UriKind.Absolute, out shareUri)
                    || (shareUri.Scheme != Uri.UriSchemeHttp && shareUri.Scheme != Uri.UriSchemeHttps))
                {
                    return;
                }

                // Starting a process with a URL hands it to the shell's default handler for that
                // scheme.
                System.Diagnostics.Process.Start(shareUrl);
            }
            catch (Exception e)
            {
                ErrorLog.AddLog("播放视频：" + e.Message);

                // shareUrl is only non-empty here if the exception came after it was read, most
                // likely from Process.Start; then the URL is opened once more with IEXPLORE.EXE.
                if (!string.IsNullOrEmpty(shareUrl))
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = "IEXPLORE.EXE";
                    p.StartInfo.Arguments = shareUrl;
                    p.Start();
                }
            }
        }
    }
}
