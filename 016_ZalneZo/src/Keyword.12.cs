/*
 * Connects page-side calls from the embedded Chromium browser to a remote keyword service at
 * SystemPara.WTBotUrl. Each handler reads JSON text passed in from script, adds one shared request
 * field built by the same chain of calls, and POSTs the result with HttpUtil.SendHttpPost. The
 * service's reply is read from a boolean flag and a message field. The two delete paths log an
 * operation and pass a small success/msg object back into the page through iKpHwsZsmDMCk1dXL67.
 * ChangePubCategories returns at once and leaves the request to AsynChangePubCategories on a
 * thread-pool thread.
 */
using Chromium.Remote.Event;
using Microsoft.Win32;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace ZalneZo
{
   internal partial class Keyword: JSObject
    {
        #region 批量删除下架的关键词
        /// <summary>
        /// Runs on the calling thread and blocks it until the POST returns. If no usable first
        /// argument is present, json stays empty. Any exception is only logged, including a
        /// non-array payload failing the JArray cast, or a reply lacking "success" or "msg". In
        /// that case neither the operation log nor the page callback is reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//此属性用于修饰方法成员，指示方法调用方的代码生成器不应尝试内联该方法。
        private void BatchDeleteOrderKeyWord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject jobject = new JObject();
            bool success = false;
            string errmsg = "", json = string.Empty;
            try
            {
                if (e.Arguments != null)
                {
                    if (e.Arguments.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(e.Arguments[0].ToString()))
                        {
                            json = e.Arguments[0].ToString();
                        }
                    }
                }
                JArray arr = (JArray)JsonConvert.DeserializeObject(json);

                JObject param = new JObject();
                param.Add((string)YvpaZtW7q6iqcgC6RPj(6762), Gt6tGmW3VHQ4t1TJPms(Q3Pv25WgC7er1jeTFr5(SmmC7NWkFgBTO0NLtLc())));
                // "Data" carries the array as a serialized JSON string rather than a nested array,
                // so the service receives it encoded twice.
                param.Add("Data", JsonConvert.SerializeObject(arr, Formatting.None));
                string paramData = JsonConvert.SerializeObject(param, Formatting.None);
                string source = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "wt/DeleteOrderKeyWord", paramData, 30);
                JObject _result = (JObject)JsonConvert.DeserializeObject(source);
                // The flag is read through its string form, so a JSON true ("True") or the string
                // "true" both count as success. A missing key throws and ends in the catch.
                if (Convert.ToBoolean(_result["success"].ToString()))
                {
                    success = true;
                }
                else
                {
                    LogHelper.CommPluginLog("关键词批量下架返回：" + _result["msg"].ToString());
                    errmsg = _result["msg"].ToString();
                }
                jobject.Add("success", success);
                jobject.Add("msg", errmsg);
                // This is recorded whenever a reply was parsed, whether the service reported
                // success or failure.
                akoVchZZUbKg7Hlqmge(OperationType.SHANCHU, OperationContent.SIYOUZHISHIKU, "");
                // The result object's text is placed between two fixed pieces, then handed to
                // iKpHwsZsmDMCk1dXL67 together with a value derived from pForm.
                iKpHwsZsmDMCk1dXL67(m8GWrXZabfPVr73iNKc(t5k8FMZynlDa3DFRoch(kZH2HbZM5q81gh0MZHk(pForm)), YvpaZtW7q6iqcgC6RPj(1634)), string.Concat(YvpaZtW7q6iqcgC6RPj(38812), jobject.ToString(), YvpaZtW7q6iqcgC6RPj(1700)));
            }
            catch (Exception ex)
            {
                LogHelper.CommPluginLog("关键词批量下架通讯异常：" + ex.ToString());
            }
        }
        #endregion
        #region 单个删除关键词
        /// <summary>
        /// 调用单个删除关键词的回调fun
        /// </summary>
        /// <param name="param"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsynDeletePubSiteCategoriesSpeech(object param)
        {
            JObject jo = new JObject();
            JArray arr = new JArray();
            string errmsg = string.Empty, spu = "", word = "";
            bool success = false;
            JObject req = new JObject();
            // param must be JSON object text containing both fields. Parsing and these reads sit
            // outside the try, so the catch below covers only the request and the reply handling.
            JObject p = (JObject)JsonConvert.DeserializeObject(param.ToString());
            spu = p[YvpaZtW7q6iqcgC6RPj(10718)].ToString();
            word = p[YvpaZtW7q6iqcgC6RPj(20800)].ToString();
            req.Add((string)YvpaZtW7q6iqcgC6RPj(6762), Gt6tGmW3VHQ4t1TJPms(Q3Pv25WgC7er1jeTFr5(SmmC7NWkFgBTO0NLtLc())));
            req.Add((string)YvpaZtW7q6iqcgC6RPj(10718), spu);
            req.Add((string)YvpaZtW7q6iqcgC6RPj(20800), word);
            string paramStr = JsonConvert.SerializeObject(req, Formatting.None);
            try
            {
                string source = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + YvpaZtW7q6iqcgC6RPj(40164), paramStr, 30);
                // An empty reply is treated as a failure with its own fixed message, and success
                // stays false.
                if (source.Length == 0)
                {
                    LogHelper.CommPluginLog((string)YvpaZtW7q6iqcgC6RPj(20550));
                    errmsg = (string)YvpaZtW7q6iqcgC6RPj(20580);
                }
                else
                {
                    JObject _p = (JObject)JsonConvert.DeserializeObject(source);
                    if (Convert.ToBoolean(_p[YvpaZtW7q6iqcgC6RPj(7704)].ToString()))
                    {
                        // The field is re-parsed from its text form. This accepts either a real
                        // JSON array or a string holding one, and it becomes the "data" returned
                        // to the page.
                        arr = (JArray)JsonConvert.DeserializeObject(_p[YvpaZtW7q6iqcgC6RPj(10788)].ToString());
                        success = true;
                    }
                    else
                    {
                        LogHelper.CommPluginLog(YvpaZtW7q6iqcgC6RPj(20622) + _p[YvpaZtW7q6iqcgC6RPj(7722)].ToString());
                        // One specific server message is mapped to its own user-facing text; any
                        // other failure message gets a general one.
                        if (_p[YvpaZtW7q6iqcgC6RPj(7722)].ToString() == (string)YvpaZtW7q6iqcgC6RPj(20632))
                        {
                            errmsg = (string)YvpaZtW7q6iqcgC6RPj(20650);
                        }
                        else
                        {
                            errmsg = (string)YvpaZtW7q6iqcgC6RPj(21156);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception, errmsg stays empty and arr stays the empty array. The result
                // is still built and sent below, so the page always gets a reply here.
                success = false;
                LogHelper.CommPluginLog(YvpaZtW7q6iqcgC6RPj(20708) + e.ToString());
            }
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(7704), success);
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(7722), errmsg);
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(10788), arr);
            // Logged after every attempt, including failed ones.
            akoVchZZUbKg7Hlqmge(OperationType.SHANCHU, OperationContent.FENZHIHUASHU, "");
            iKpHwsZsmDMCk1dXL67(m8GWrXZabfPVr73iNKc(t5k8FMZynlDa3DFRoch(kZH2HbZM5q81gh0MZHk(pForm)), YvpaZtW7q6iqcgC6RPj(1634)), string.Concat(YvpaZtW7q6iqcgC6RPj(21174), jo.ToString(), YvpaZtW7q6iqcgC6RPj(1700)));
        }
        #endregion
        #region 转换它们首选分枝成待选分枝
        [MethodImpl(MethodImplOptions.NoInlining)]//此属性用于修饰方法成员，指示方法调用方的代码生成器不应尝试内联该方法。
        private void ChangePubCategories(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string json=String.Empty;
            // Unlike the batch handler, e.Arguments is not checked for null here. A null or empty
            // first argument queues nothing, and the page receives no result.
            if (e.Arguments.Length > 0 )
            {
                if ( (jlFXn9Wup56979omqCw(e.Arguments[0]) != null) && (!string.IsNullOrEmpty(e.Arguments[0].ToString()) ) )
                {
                    json = jlFXn9Wup56979omqCw(e.Arguments[0]).ToString();
                    // The JSON text is the thread-pool state object, so AsynChangePubCategories
                    // receives a string and this handler returns before the request is sent.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(AsynChangePubCategories), json);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]//此属性用于修饰方法成员，指示方法调用方的代码生成器不应尝试内联该方法。
        private void AsynChangePubCategories(object param)
        {
            JObject jo = new JObject();
            JArray arr = new JArray();
            string errmsg = string.Empty;
            bool success = false;
            string spu = "";
            JObject req = new JObject();
            // Expects object text with one field, read with the same key as it is sent with. As in
            // the delete path, a parse failure here falls outside the try.
            JObject p = (JObject)JsonConvert.DeserializeObject(param.ToString());
            spu = p[YvpaZtW7q6iqcgC6RPj(34660)].ToString();
            req.Add((string)YvpaZtW7q6iqcgC6RPj(6762), Gt6tGmW3VHQ4t1TJPms(Q3Pv25WgC7er1jeTFr5(SmmC7NWkFgBTO0NLtLc())));
            req.Add((string)YvpaZtW7q6iqcgC6RPj(34660), spu);
            string paramStr = JsonConvert.SerializeObject(req, Formatting.None);
            try
            {
                string source = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + YvpaZtW7q6iqcgC6RPj(40286), paramStr, 30);
                // An empty reply sets the shared empty-reply message and leaves success false.
                if (source.Length == 0)
                {
                    LogHelper.CommPluginLog((string)YvpaZtW7q6iqcgC6RPj(20550));
                    errmsg = (string)YvpaZtW7q6iqcgC6RPj(20580);
                }
                else
                {
                    JObject _result = (JObject)JsonConvert.DeserializeObject(source);
                    if (Convert.ToBoolean(_result[YvpaZtW7q6iqcgC6RPj(7704)].ToString()))
                    {
                        success = true;
                    }
                    else
                    {
                        LogHelper.CommPluginLog(YvpaZtW7q6iqcgC6RPj(20622) + _result[YvpaZtW7q6iqcgC6RPj(7722)].ToString());
                        // Same mapping as the delete path: one known server message gets its own
                        // text, and other failures get a change-specific general message.
                        if (_result[YvpaZtW7q6iqcgC6RPj(7722)].ToString() == (string)YvpaZtW7q6iqcgC6RPj(20632))
                        {
                            errmsg = (string)YvpaZtW7q6iqcgC6RPj(20650);
                        }
                        else
                        {
                            errmsg = (string)YvpaZtW7q6iqcgC6RPj(40396);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception only the log records the error, and errmsg stays empty.
                success = false;
                LogHelper.CommPluginLog(YvpaZtW7q6iqcgC6RPj(40426) + e.ToString());
            }
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(7704), success);
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(7722), errmsg);
            jo.Add((string)YvpaZtW7q6iqcgC6RPj(10788), arr);
        }
        #endregion
    }
}
