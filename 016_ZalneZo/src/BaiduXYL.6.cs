/*
 * Turns JavaScript calls from the embedded browser into background HTTP posts. Each V8 handler
 * reads its first argument as text, using an empty string when the argument is missing, null or
 * whitespace, and queues the matching worker on the thread pool, so the browser call returns
 * without waiting for the network. Each worker posts a form to SystemPara.Tecent_URL carrying the
 * key and a DES-encrypted value from CommonHelper.getCbUid(). Two of the requests also send act
 * and a count derived from RFid.RFDataCount. When GetResponse succeeds, the response is read back
 * as JSON text; any exception is logged through Error and shown on Form1 as a warning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Chromium.Remote.Event;
using Chromium.Remote;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace ZalneZo
{
    // 异步方法定义。主要是解决以下问题：
    // 1. 辅助改单的非异步方法无法调用异步http请求；
    // 2. 本地异步方法无法书写代码，因为JSB挂载原因，它只允许绑定同步方法。
    partial class BaiduXYL
    {

        /// <summary>
        /// Sends act 2 with the key. The param is turned into text by string interpolation, so a
        /// null param is sent as an empty key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDeleteTecentKeyWordHuaShuMsg(object param)
        {
            var result_jo = new JObject();
            string result_json = String.Empty;

            try
            {
                var inst = new HttpHandler();
                // Every form value is a string, so act and count go through ToString. The count is
                // RFid.RFDataCount minus one, so a data count of 10 is sent as "9" and a count of
                // 0 as "-1".
                inst.Post(SystemPara.Tecent_URL, new Dictionary<string, string>()
                {
                    {"act" ,(2).ToString()},
                    {"key",$"{param}" },
                    {"count",(RFid.RFDataCount -1).ToString() },
                    { "cb_uid", Crypt.DesEncrypt( CommonHelper.getCbUid())}
                });
                // The 1000 ms timeout is assigned after Post and before GetResponse.
                inst.Timeout = 1000;
                // When GetResponse returns false, result_json stays empty and no exception is
                // raised, so the catch block does not run.
                if (inst.GetResponse())
                {
                    result_json = inst.ResultData<JObject>().ToString();
                }
                result_jo["code"] = 205;
                result_jo["msg"] = $"云端保存数据成功:{result_json}";
            } catch (Exception ex)
            {
                // The catch covers failures from Post, encryption, GetResponse and JSON parsing.
                // Because the work runs on a pool thread, nothing is returned to the calling page;
                // the only trace is the log entry and the warning on the main form.
                this.Error(ex);
                (base.MainForm as Form1).WarnMessage($"实时消息发送消息通知失败：{ex.Message}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCategoriesSpeech_Tecent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // All three checks must pass before the argument is used. A call with no arguments, a
            // null first argument or a text such as "   " queues an empty string instead, so the
            // request is still sent.
            if(e.Arguments.Length != 0 && e.Arguments[0] != null && !String.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                string key = e.Arguments[0].ToString();
                    //在异步执行代码中绑定好数据
                    ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesSpeech_Tecent), key);
            } else
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesSpeech_Tecent), String.Empty);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetCategoriesSpeech_Tecent(object param)
        {
            // Sends only key and cb_uid, with no act or count fields.
            var result_jo = new JObject();
            string result_json = String.Empty;

            try
            {
                var inst = new HttpHandler();

               inst.Post(SystemPara.Tecent_URL, new Dictionary<string, string>()
                {
                    { "key",$"{param}"},
                    { "cb_uid", Crypt.DesEncrypt( CommonHelper.getCbUid())}
                });
                inst.Timeout = 1000;
                if (inst.GetResponse())
                {
                    result_json = inst.ResultData<JObject>().ToString();
                }
                result_jo["code"] = 205;
                result_jo["msg"] = $"云端保存数据成功:{result_json}";
            }
            catch (Exception ex)
            {
                this.Error(ex);
                (base.MainForm as Form1).WarnMessage($"实时消息发送消息通知失败：{ex.Message}");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCategoriesData_Tecent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Uses the same argument rule as the other handlers: a usable first argument is passed
            // through as text, anything else becomes an empty string.
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !String.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                string json = e.Arguments[0].ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesData_Tecent), json);
            }
            else
            {
                //执行请求。
                string json = String.Empty;
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSetCategoriesData_Tecent), json);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncSetCategoriesData_Tecent(object param)
        {
            var result_jo = new JObject();
            string result_json = String.Empty;
            try
            {
                var inst = new HttpHandler();
      
               // Sends act 1, the same fields as the act 2 request but a different act value.
               inst.Post(SystemPara.Tecent_URL, new Dictionary<string, string>()
                {
                    {"act" ,(1).ToString()},
                    {"key",$"{param}" },
                    {"count",(RFid.RFDataCount -1).ToString() },
                    { "cb_uid", Crypt.DesEncrypt( CommonHelper.getCbUid())}
                });
                // This request waits 2000 ms, double the timeout the other workers set.
                inst.Timeout = 2000;
                if (inst.GetResponse())
                {
                    result_json = inst.ResultData<JObject>().ToString();
                }
            }
            catch (Exception ex)
            {
                this.Error(ex);
                (base.MainForm as Form1).WarnMessage($"实时消息发送消息通知失败：{ex.Message}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelCategoriesSpeech_Tecent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The key is taken from the first argument by the same rule; an unusable argument
            // still queues a request with an empty key.
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !String.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                string key = e.Arguments[0].ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelCategoriesSpeech_Tecent), key);
            }
            else
            {
                //执行请求。
                string key = String.Empty;
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelCategoriesSpeech_Tecent), key);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsyncDelCategoriesSpeech_Tecent(object param)
        {
            var result_jo = new JObject();
            string result_json = String.Empty;
            
            try
            {
                var inst = new HttpHandler();
                // The form holds only key and cb_uid, with no act or count fields.
                inst.Post(SystemPara.Tecent_URL, new Dictionary<string, string>()
                {
                    { "key",$"{param}"},
                    { "cb_uid", Crypt.DesEncrypt( CommonHelper.getCbUid())}
                });
                inst.Timeout = 1000;
                if (inst.GetResponse())
                {
                    result_json = inst.ResultData<JObject>().ToString();
                }
                result_jo["code"] = 205;
                result_jo["msg"] = $"云端保存数据成功:{result_json}";
            }
            catch (Exception ex)
            {
                this.Error(ex);
                (base.MainForm as Form1).WarnMessage($"实时消息发送消息通知失败：{ex.Message}");
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelCategoriesData_Tecent(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Queues AsyncDelCategoriesData_Tecent using the same argument rule, passing either
            // the argument text or an empty string.
            if (e.Arguments.Length != 0 && e.Arguments[0] != null && !String.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                string json = e.Arguments[0].ToString();
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelCategoriesData_Tecent), json);
            }
            else
            {
                //执行请求。
                string json = String.Empty;
                ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDelCategoriesData_Tecent), json);
            }
        }
    }
}
