/*
 * Turns server replies into JSON results for the embedded browser page. Each handler converts its
 * reply to MainServerResultItem, reads its code and info, and builds a small result object. That
 * object is serialized and passed with an operation tag to AsyncWxCallback through the parent
 * form's ExecuteJavaScriptAsync. Every handler makes that call through the Invoke wrapper. No
 * exception leaves a handler: failures become a generic error text in the payload, and all except
 * LrException are logged.
 */
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObdaRa.Code;

namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : JSObject
    {
        #region 跨线程调用器

        /// <summary>
        /// 跨线程调用器
        /// </summary>
        private object Invoke(Delegate del, params object[] args)
        {
            // Passes the delegate and its arguments to the parent form's Invoke, which for a
            // Windows Forms control runs the delegate on the form's thread and waits for it to
            // finish, returning the delegate's return value.
            return m_ParentForm.Invoke(del, args);
        }

        #endregion

        /// <summary>
        /// 修改规则
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateKaiChangBai(JObject data)
        {
            MainServerResultItem msg = null;
            JObject item = null;
            string resultdata = "";
            bool result = false;
            item = new JObject();
            try
            {
                msg = (MainServerResultItem)data;
                // Only code 0 counts as success. Any other code leaves result false and forwards
                // the server's info text: code 3 with info "busy" gives
                // {"result":false,"info":"busy"}, while code 0 gives {"result":true,"info":""}.
                result = (msg.code == 0) ? true : false;
                if (!result)
                {
                    resultdata = (string)msg.info;
                }
            }
            catch (Exception ex)
            {
                // If the conversion or the info cast throws, result is still false, the page gets
                // this fixed message instead of the server text, and the exception is logged with
                // the method's tag.
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-UpdateKaiChangBai");
            }
            // The payload always has both keys, whether the reply succeeded, failed or could not
            // be read.
            item.Add("result", result);
            item.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(item), "updatekaichangbai");
            return;
        }

        /// <summary>
        /// 会话回访
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HuiFang(JObject data)
        {
            MainServerResultItem msg = null;
            JObject item = null;
            string resultdata = "";
            bool result = false;
            item = new JObject();
            try
            {
                msg = (MainServerResultItem)data;
                // Same reply handling as UpdateKaiChangBai; only the log tag and the tag passed to
                // the page differ.
                result = (msg.code == 0) ? true : false;
                if (!result)
                {
                    resultdata = (string)msg.info;
                }
            }
            catch (Exception ex)
            {
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-HuiFang");
            }
            item.Add("result", result);
            item.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(item), "huifang");
            return;
        }

        /// <summary>
        /// 会话回访
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HuiFangRecord(JObject data)
        {
            MainServerResultItem msg = null;
            string resultdata = "";
            bool result = false;
            JObject item = null;
            JObject adata = new JObject();
            JArray da = new JArray();
            string page = "";
            try
            {
                // When ccids is present, the list from XWebSocket.GetKaiChangBaiInfo must be a
                // non-empty JArray. The loop joins its ids, so ids 3 and 7 give "3,7," trimmed to
                // "3,7". An empty list throws, and the general catch turns that into the generic
                // error and a log entry.
                string cc_ids = (string)data["ccids"];
                if (!string.IsNullOrEmpty(cc_ids))
                {
                    string ids = "";
                    JArray arr = (JArray)XWebSocket.GetKaiChangBaiInfo();
                    for (int i = 0; i < arr.Count; i++)
                    {
                        ids = ids + arr[i]["id"].ToString() + ",";
                    }
                    if (ids != "")
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                    }
                    else
                    {
                        throw new Exception("开场白信息出错");
                    }
                }
                msg = (MainServerResultItem)data;
                // A non-zero code is not treated as a failure here: result still ends true, with
                // data as an empty array and page as an empty string.
                if (msg.code == 0)
                {
                    // info is expected to hold JSON text whose pageItem field is itself JSON text
                    // for the rows and whose page field is read as a string. A null parse result
                    // skips both and keeps the defaults.
                    item = ((string)msg.info).ToJObject(false);
                    if (item != null)
                    {
                        da = ((string)item["pageItem"]).ToJArray(true);
                        page = (string)item["page"];
                    }
                }
                // Set last, so any exception above leaves result false while data and page keep
                // whatever they held.
                result = true;
            }
            catch (LrException lrx)
            {
                // LrException text goes to the page as is and is not logged. This catch has to
                // come before the general one, or it would never be reached.
                resultdata = lrx.Msg;
            }
            catch (Exception ex)
            {
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-HuiFangRecord");
            }
            // All four keys are always sent, so the page can read data and page even when result
            // is false.
            adata.Add("result", result);
            adata.Add("data", da);
            adata.Add("page", page);
            adata.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(adata), "huifangrecord");
            return;
        }

        /// <summary>
        /// 会话回访
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HuiFangRecordSub(JObject data)
        {
            MainServerResultItem msg = null;
            string resultdata = "";
            bool result = false;
            JObject item = null;
            JObject adata = new JObject();
            JArray da = new JArray();
            string page = "";
            try
            {
                msg = (MainServerResultItem)data;
                // Because of short-circuit evaluation, info is parsed only when code is 0. A null
                // parse result keeps the empty defaults.
                if (msg.code == 0 && (item = ((string)msg.info).ToJObject(false)) != null)
                {
                    // Unlike HuiFangRecord, rows come from recordItem and the paging text from
                    // pageInfo.
                    da = ((string)item["recordItem"]).ToJArray(true);
                    page = (string)item["pageInfo"];
                }
                // result is true for any code once nothing above has thrown, as in HuiFangRecord.
                result = true;
            }
            catch (Exception ex)
            {
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-HuiFangRecordSub");
            }
            adata.Add("result", result);
            adata.Add("data", da);
            adata.Add("page", page);
            adata.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(adata), "huifangrecordsub");
            return;
        }

        /// <summary>
        /// 会话回访
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HuiFangTerm(JObject data)
        {
            MainServerResultItem msg = null;
            string resultdata = "";
            bool result = false;
            JObject item = null;
            JObject adata = new JObject();
            JArray da = new JArray();
            string page = "";
            try
            {
                msg = (MainServerResultItem)data;
                // Parses the same pageItem and page fields as HuiFangRecord, but without the ccids
                // check.
                if (msg.code == 0 && (item = ((string)msg.info).ToJObject(false)) != null)
                {
                    da = ((string)item["pageItem"]).ToJArray(true);
                    page = (string)item["page"];
                }
            }
            catch (Exception ex)
            {
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-HuiFangTerm");
            }

            // Same four-key payload shape as HuiFangRecord, sent under its own tag.
            adata.Add("result", result);
            adata.Add("data", da);
            adata.Add("page", page);
            adata.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(adata), "huifangterm");
            return;
        }

        /// <summary>
        /// 会话回访
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HuiFangBatch(JObject data)
        {
            MainServerResultItem msg = null;
            JObject item = null;
            string resultdata = "";
            bool result = false;
            item = new JObject();
            try
            {
                msg = (MainServerResultItem)data;
                // Same code-to-result rule as UpdateKaiChangBai: only code 0 counts as success,
                // and otherwise the server's info text is forwarded.
                result = (msg.code == 0) ? true : false;
                if (!result)
                {
                    resultdata = (string)msg.info;
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged with this method's own tag, separate from HuiFang's.
                resultdata = "数据处理时遇到错误";
                ErrorLog.AddErrorLog(ex, "【错误】CefAsyncSetting-HuiFangBatch");
            }
            item.Add("result", result);
            item.Add("info", resultdata);
            Invoke(new ChromiumHtmlInvoker(m_ParentForm.appFrm.ExecuteJavaScriptAsync), "AsyncWxCallback", JsonConvert.SerializeObject(item), "huifang");
            return;
        }
    }
}
