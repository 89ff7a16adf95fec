/*
 * Exposes a set of named functions to script running in the embedded Chromium page. Each call is
 * handed to a thread-pool work item, which posts JSON to the remote API or calls a DaoHome method.
 * The work item then updates the shared account pool in AsApplication.poolXiaoHSList and reports
 * back by executing a named global JavaScript callback in the "main-iframe" frame. The page gets
 * no return value; results only arrive through those callbacks. The Kos workers look up accounts
 * in the pool that the account-info worker fills, so the account list must be loaded before a Kos
 * request can find its userid.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using VellaRex.Codes;
using VellaRex.Codes.Common;
using VellaRex.Codes.Dal;
using VellaRex.Codes.Pool;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;

namespace VellaRex.Codes.Bal
{
    /// <summary>
    /// Bridge object whose constructor binds JavaScript-visible names to handlers; every handler
    /// replies later through a ...CallBack function in main-iframe rather than through the V8
    /// return value.
    /// </summary>
    internal class CefAsyncHome : JSObject
    {
        /// <summary>
        /// Set once in the constructor; workers use its Chromium.Browser on each reply to locate
        /// the main-iframe frame.
        /// </summary>
        private HtmlUIForm m_ParentForm;
        public CefAsyncHome(frmMain parentForm)
        {
            m_ParentForm = parentForm;
            // A handler runs when page script calls the function of that name; the page must also
            // define the matching ...CallBack function, or the result is never received.
            this.AddFunction("GetXiaoHSInfoback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetXiaoHSInfoback);
            this.AddFunction("GetXiaoHSQRCodeback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetXiaoHSQRCodeback);
            this.AddFunction("GetXiaoHSQRAgainCodeback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetXiaoHSQRAgainCodeback);
            this.AddFunction("GetXiaoHSQRJGCodeback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetXiaoHSQRJGCodeback);
            this.AddFunction("XiaoHSLogOut").Execute += new CfrV8HandlerExecuteEventHandler(this.XiaoHSLogOut);
            this.AddFunction("SaveOnames").Execute += new CfrV8HandlerExecuteEventHandler(this.SaveOnames);
            this.AddFunction("SaveAccountName").Execute += new CfrV8HandlerExecuteEventHandler(this.SaveAccountName);
            this.AddFunction("GetKosInfoback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetKosInfoback);
            this.AddFunction("GetKosListback").Execute += new CfrV8HandlerExecuteEventHandler(this.GetKosListback);

        }

        private static bool IsWebAddress(string address)
        {
            Uri uri;
            return Uri.TryCreate(address, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        #region 获取账号信息

        /// <summary>
        /// Reads no page arguments; the empty string is passed only because WaitCallback needs a
        /// state object.
        /// </summary>
        private void GetXiaoHSInfoback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = "";
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetXiaoHSInfobackFunc), para);
        }

        /// <summary>
        /// Reloads the whole account list for the current site into AsApplication.poolXiaoHSList
        /// and reports it, with the site limit and end time, to AsyncGetXiaoHSInfobackFuncCallBack.
        /// </summary>
        private void AsyncGetXiaoHSInfobackFunc(object para)
        {
            #region 异步执行获取账号信息

            bool Success = false;//是否成功
            string Error = "";

            // jo is the reply sent to the page, and jo2 holds the server reply; jo2 starts empty,
            // so jo2["data"] is null when the request or parse fails.
            JObject jo = new JObject();
            jo["SiteId"] = AsApplication.Siteid;
            JObject jo2 = new JObject();
            try
            {
                JObject xhsParms = new JObject();
                xhsParms["siteid"] = AsApplication.Siteid;
                string xhsUrl = "http://api.example//Api/XiaoHSApi.ashx?action=getXiaoHSinfoback";
                string ret = HttpUtil.SendHttpPost(xhsUrl, xhsParms.ToString());
                // An empty body is treated as a timeout and thrown, so it lands in the catch and
                // its message becomes the error text.
                if (ret.Length == 0)
                {
                    throw new Exception("获取账号信息超时");
                }
                jo2 = JObject.Parse(ret);
                jo2["maxcount"] = AsApplication.MaxCount;
                jo2["siteendtime"] = AsApplication.CompanyMsxTime;
                // A reply without a success field throws here and is reported through the catch;
                // the value must read as true or false text.
                bool Success2 = Convert.ToBoolean(jo2["success"].ToString());
                if (Success2)
                {
                    // The pool is cleared only after a successful reply, so a failed refresh keeps
                    // the previous accounts; it is rebuilt in the order of the data array.
                    AsApplication.poolXiaoHSList.Clear();
                    JArray ja2 = JArray.Parse(ConvertTo.ToObjectString(jo2["data"]));
                    for (int i = 0; i < ja2.Count; i++)
                    {
                        PoolXiaoHSItem mItem = new PoolXiaoHSItem();
                        mItem.UserId = ConvertTo.ToObjectString(ja2[i]["UserId"]);
                        mItem.NickName = ConvertTo.ToObjectString(ja2[i]["Name"]);
                        mItem.RefEndTime = ConvertTo.ToObjectString(ja2[i]["RefEndTime"]);
                        // Rank1 is converted to a number while Rank2 and Rank3 stay strings.
                        mItem.Rank1 = ConvertTo.ToLong(ja2[i]["Rank1"]);
                        mItem.Rank2 = ConvertTo.ToObjectString(ja2[i]["Rank2"]);
                        mItem.Rank3 = ConvertTo.ToObjectString(ja2[i]["Rank3"]);
                        AsApplication.poolXiaoHSList.Add(mItem);
                    }
                    Success = true;
                }
                else
                {
                    Error = Convert.ToString(jo2["error"]);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }
            // The reply is built whether or not the fetch succeeded. Count is the pool size after
            // a refresh, or the old size after a failure, and list is null when no data was read.
            jo["success"] = Success;
            jo["error"] = Error;
            jo["MaxCount"] = AsApplication.MaxCount;
            jo["Count"] = AsApplication.poolXiaoHSList.Count;
            jo["endtime"] = AsApplication.CompanyMsxTime;
            jo["list"] = jo2["data"];
            // Single-line JSON spliced into the script as an object literal, e.g.
            // AsyncGetXiaoHSInfobackFuncCallBack({"SiteId":...,"success":true,...}).
            string m_List = jo.ToString(Newtonsoft.Json.Formatting.None);
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSInfobackFuncCallBack(" + m_List + ")");
            #endregion

        }
        #endregion

        #region 获取kos账号信息

        /// <summary>
        /// Work is queued only when the first argument is a non-null string; otherwise the handler
        /// returns and the page gets no callback at all.
        /// </summary>
        private void GetKosInfoback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = "";
            int ii = 0;//是否有参数
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null)
                {
                    para = e.Arguments[0].StringValue.ToString();
                    ii = 1;
                }
            }
            if (ii == 0)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetKosInfobackFunc), para);

        }

        /// <summary>
        /// Expects para to be JSON with a userid field, such as {"userid":"u1"}; text that is not
        /// JSON throws into the catch and is reported as the error.
        /// </summary>
        private void AsyncGetKosInfobackFunc(object para)
        {
            #region 异步执行获取账号信息

            bool Success = false;//是否成功
            string Error = "";
            JObject jo = new JObject();
            jo["SiteId"] = AsApplication.Siteid;
            JObject jo2 = new JObject();
            try
            {
                JObject olo = JObject.Parse(para.ToString());
                JObject xhsParms = new JObject();
                xhsParms["siteid"] = AsApplication.Siteid;
                xhsParms["userid"] = olo["userid"];
                string xhsUrl = "http://api.example//Api/XiaoHSApi.ashx?action=getKosinfoback";
                string ret = HttpUtil.SendHttpPost(xhsUrl, xhsParms.ToString());
                if (ret.Length == 0)
                {
                    throw new Exception("获取账号信息超时");
                }
                jo2 = JObject.Parse(ret);
                bool Success2 = Convert.ToBoolean(jo2["success"].ToString());
                if (Success2)
                {
                    // The account is found by userid in the pool filled by
                    // AsyncGetXiaoHSInfobackFunc; its KosList is cleared, then refilled from the
                    // data array through Set.
                    PoolXiaoHSItem mi = (PoolXiaoHSItem)AsApplication.poolXiaoHSList.Get(olo["userid"].ToString());//查找
                    mi.KosList.Clear();
                    JArray ja2 = JArray.Parse(ConvertTo.ToObjectString(jo2["data"]));
                    for (int i = 0; i < ja2.Count; i++)
                    {
                        PoolKosItem mkos = new PoolKosItem();
                        mkos.EmployId = ConvertTo.ToObjectString(ja2[i]["EmployId"]);
                        mkos.UserId = ConvertTo.ToObjectString(ja2[i]["UserId"]);
                        mkos.AuthStatus = ConvertTo.ToObjectString(ja2[i]["AuthStatus"]);
                        mkos.KosNickName = ConvertTo.ToObjectString(ja2[i]["KosNickName"]);
                        mkos.KosUserId = ConvertTo.ToObjectString(ja2[i]["KosUserId"]);
                        mkos.KosAvatarImg = ConvertTo.ToObjectString(ja2[i]["KosAvatarImg"]);
                        mi.KosList.Set(mkos);
                    }
                    Success = true;
                }
                else
                {
                    Error = Convert.ToString(jo2["error"]);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }
            jo["success"] = Success;
            jo["error"] = Error;
            // The raw server data array is passed to the page whether or not the pool update ran;
            // it is null if the request failed.
            jo["list"] = jo2["data"];
            string jstr = jo.ToString(Newtonsoft.Json.Formatting.None);
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetKosInfobackFuncCallBack(" + jstr + ")");
            #endregion
        }
        #endregion

        #region 操作小红书

        /// <summary>
        /// Reads no page arguments; null is only the work-item state.
        /// </summary>
        private void GetXiaoHSQRCodeback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetXiaoHSQRCodebackFunc), para);
        }

        /// <summary>
        /// Requests an authorization address, opens it with OpenBrowser2 and reports it to
        /// AsyncGetXiaoHSQRCodebackFuncCallBack, but only while the pool is under MaxCount.
        /// </summary>
        private void AsyncGetXiaoHSQRCodebackFunc(object para)
        {
            #region 异步执行获取账号二维码

            bool Success = false;//是否成功
            string Error = "";

            JObject jo = new JObject();
            try
            {
                // Uses the pool as last loaded: 5 accounts with MaxCount 5 gives false and the
                // "maximum reached" error without any request. The count is only as current as the
                // last AsyncGetXiaoHSInfobackFunc run.
                bool aa = (AsApplication.poolXiaoHSList.Count < AsApplication.MaxCount);

                if (aa)
                {

                    JObject xhsParms = new JObject();
                    xhsParms["siteid"] = AsApplication.Siteid;
                    string xhsUrl = "http://api.example//Api/XiaoHSApi.ashx?action=getXiaoHSaddress";
                    string ret = HttpUtil.SendHttpPost(xhsUrl, xhsParms.ToString());
                    if (ret.Length == 0)
                    {
                        throw new Exception("获取小红书授权地址超时");
                    }
                    JObject jo2 = JObject.Parse(ret);
                    bool su = Convert.ToBoolean(jo2["success"].ToString());
                    if (su)
                    {
                        // The address must be absolute http or https; anything else throws, so
                        // nothing is opened and the message becomes the error.
                        string address = jo2["address"].ToString();
                        if (!IsWebAddress(address))
                        {
                            throw new Exception("小红书授权地址无效");
                        }
                        jo["address"] = address;
                        VellaRex.Codes.Common.PublicClass.OpenBrowser2(address);
                        Success = true;
                    }
                    else
                    {
                        Error = Convert.ToString(jo2["error"]);
                    }
                }
                else
                {
                    Error = "当前企业注册数量已达到最大值！";
                }
            }
            catch (Exception ex)
            {
                // Failures here are only returned to the page, not written to ErrorLog as the info
                // workers do.
                Error = ex.Message;
            }
            jo["success"] = Success;
            jo["error"] = Error;
            // The default ToString indents across lines; the result is still a valid object
            // literal inside the call.
            string m_List = jo.ToString();
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSQRCodebackFuncCallBack(" + m_List + ")");
            #endregion
        }

        private void GetXiaoHSQRAgainCodeback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetXiaoHSQRCodeAgainbackFunc), para);
        }

        /// <summary>
        /// Same request and address check as AsyncGetXiaoHSQRCodebackFunc but with no MaxCount
        /// check. It replies through the same callback name, so the page cannot tell the two apart
        /// by callback.
        /// </summary>
        private void AsyncGetXiaoHSQRCodeAgainbackFunc(object para)
        {
            #region 异步执行获取账号二维码

            bool Success = false;//是否成功
            string Error = "";
            JObject jo = new JObject();
            try
            {
                JObject xhsParms = new JObject();
                xhsParms["siteid"] = AsApplication.Siteid;
                string xhsUrl = "http://api.example//Api/XiaoHSApi.ashx?action=getXiaoHSaddress";
                string ret = HttpUtil.SendHttpPost(xhsUrl, xhsParms.ToString());
                if (ret.Length == 0)
                {
                    throw new Exception("获取小红书授权地址超时");
                }
                JObject jo2 = JObject.Parse(ret);
                bool su = Convert.ToBoolean(jo2["success"].ToString());
                if (su)
                {
                    string address = jo2["address"].ToString();
                    if (!IsWebAddress(address))
                    {
                        throw new Exception("小红书授权地址无效");
                    }
                    jo["address"] = address;
                    // Only reached after IsWebAddress accepted the address, so an invalid value
                    // never reaches the browser call.
                    VellaRex.Codes.Common.PublicClass.OpenBrowser2(address);
                    Success = true;
                }
                else
                {
                    Error = Convert.ToString(jo2["error"]);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
            jo["success"] = Success;
            jo["error"] = Error;
            string m_List = jo.ToString();
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSQRCodebackFuncCallBack(" + m_List + ")");
            #endregion
        }


        private void GetXiaoHSQRJGCodeback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetXiaoHSQRJGCodebackFunc), para);
        }

        /// <summary>
        /// Opens a fixed https page with OpenBrowser, not OpenBrowser2, without contacting the API.
        /// It also replies through AsyncGetXiaoHSQRCodebackFuncCallBack.
        /// </summary>
        private void AsyncGetXiaoHSQRJGCodebackFunc(object para)
        {
            #region 异步执行获取账号二维码

            bool Success = false;//是否成功
            string Error = "";
            JObject jo = new JObject();
            try
            {
                JObject xhsParms = new JObject();
                xhsParms["siteid"] = AsApplication.Siteid;
                string baseAddress = "https://ad.xiaohongshu.com/aurora/ad/tools/three_im_manage";
                jo["address"] = baseAddress;
                VellaRex.Codes.Common.PublicClass.OpenBrowser(baseAddress);
                // Success depends only on OpenBrowser not throwing; the page gets the fixed
                // address in jo["address"].
                Success = true;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
            jo["success"] = Success;
            jo["error"] = Error;
            string m_List = jo.ToString();
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetXiaoHSQRCodebackFuncCallBack(" + m_List + ")");
            #endregion
        }

        /// <summary>
        /// Returns without any callback when the first argument is missing or is not a string.
        /// </summary>
        private void XiaoHSLogOut(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;
            if (e.Arguments.Length == 0)
            {
                return;
            }
            if (e.Arguments[0].StringValue == null)
            {
                return;
            }
            para = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncXiaoHSLogOutFunc), para);
        }

        /// <summary>
        /// Passes the page's string to DaoHome.LogOut and splices its return text into the callback
        /// unchanged.
        /// </summary>
        private void AsyncXiaoHSLogOutFunc(object para)
        {
            #region 异步执行注销账户

            string jsonData = "";
            try
            {
                jsonData = DaoHome.LogOut(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("注销小红书账户失败：" + ex.Message);
            }

            // If LogOut throws, jsonData stays empty and the script becomes
            // AsyncXiaoHSLogOutFuncCallBack(), so the callback receives undefined.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncXiaoHSLogOutFuncCallBack(" + jsonData + ")");
            #endregion
        }
        #endregion

        #region 私信指定客服接待

        /// <summary>
        /// Same first-argument guard as XiaoHSLogOut; the string is forwarded to the worker
        /// unparsed.
        /// </summary>
        private void SaveOnames(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;
            if (e.Arguments.Length == 0)
            {
                return;
            }
            if (e.Arguments[0].StringValue == null)
            {
                return;
            }
            para = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncXiaoHSSaveOnamesFunc), para);
        }

        /// <summary>
        /// Parses the page string with ConvertTo.ToJObject and hands the object to
        /// DaoHome.SaveOnames. The result is cast to JObject, so a return of another type throws
        /// into the catch.
        /// </summary>
        private void AsyncXiaoHSSaveOnamesFunc(object para)
        {
            #region 异步执行设置私信指定客服接待
            JObject jo = new JObject();
            try
            {
                JObject m_Parms = VellaRex.Codes.Common.ConvertTo.ToJObject(para.ToString(), true);
                jo = (JObject)DaoHome.SaveOnames(m_Parms);

            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("设置私信指定客服接待失败：" + ex.Message);
            }

            // jo is concatenated through JObject.ToString. After a failure it is still the empty
            // object, so the callback receives {}.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncXiaoHSSaveOnamesFuncCallBack(" + jo + ")");
            #endregion
        }

        #endregion

        #region 设置账号备注

        /// <summary>
        /// Same first-argument guard; parsing happens only on the worker thread.
        /// </summary>
        private void SaveAccountName(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;
            if (e.Arguments.Length == 0)
            {
                return;
            }
            if (e.Arguments[0].StringValue == null)
            {
                return;
            }
            para = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncXiaoHSSaveAccountNameFunc), para);
        }

        /// <summary>
        /// Same pattern as AsyncXiaoHSSaveOnamesFunc, using DaoHome.SaveAccountName and its own
        /// callback name.
        /// </summary>
        private void AsyncXiaoHSSaveAccountNameFunc(object para)
        {
            #region 异步执行设置账号备注
            JObject jo = new JObject();
            try
            {
                JObject m_Parms = VellaRex.Codes.Common.ConvertTo.ToJObject(para.ToString(), true);
                jo = (JObject)DaoHome.SaveAccountName(m_Parms);

            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("设置账号备注失败：" + ex.Message);
            }

            // After a failure, jo is still the empty object, so the callback receives {}.
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncXiaoHSSaveAccountNameFuncCallBack(" + jo + ")");
            #endregion
        }
        #endregion



        #region 获取KOS列表
        /// <summary>
        /// Same first-argument guard; the argument is expected to carry userid, pSize and pIndex.
        /// </summary>
        private void GetKosListback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string para = null;
            if (e.Arguments.Length == 0)
            {
                return;
            }
            if (e.Arguments[0].StringValue == null)
            {
                return;
            }
            para = e.Arguments[0].StringValue.ToString();
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetKosListbackFunc), para);

        }

        /// <summary>
        /// Fetches one page of Kos entries for one account and replaces that account's KosList with
        /// it, then reports through AsyncGetKosListbackFuncCallBack.
        /// </summary>
        private void AsyncGetKosListbackFunc(object para)
        {
            #region 异步执行获取KOS列表

            bool m_Success = false;
            string m_Error = "";
            JObject jo = new JObject();
            jo["SiteId"] = AsApplication.Siteid;
            JObject jo2 = new JObject();
            try
            {
                JObject olo = JObject.Parse(para.ToString());
                JObject xhsParms = new JObject();
                xhsParms["siteid"] = AsApplication.Siteid;
                xhsParms["userid"] = olo["userid"];
                // pSize and pIndex are forwarded under the API names page_size and page_num; e.g.
                // {"userid":"u1","pSize":10,"pIndex":2} requests the second page of ten.
                xhsParms["page_size"] = olo["pSize"];
                xhsParms["page_num"] = olo["pIndex"];
                string xhsUrl = "http://api.example//Api/XiaoHSApi.ashx?action=getKoslistback";
                string ret = HttpUtil.SendHttpPost(xhsUrl, xhsParms.ToString());
                if (ret.Length == 0)
                {
                    throw new Exception("获取账号信息超时");
                }
                jo2 = JObject.Parse(ret);
                bool Success2 = Convert.ToBoolean(jo2["success"].ToString());
                if (Success2)
                {
                    PoolXiaoHSItem mi = (PoolXiaoHSItem)AsApplication.poolXiaoHSList.Get(olo["userid"].ToString());//查找
                    // Cleared on every request, so after loading page 2, KosList holds only that
                    // page, not pages 1 and 2 together.
                    mi.KosList.Clear();
                    JArray ja2 = JArray.Parse(ConvertTo.ToObjectString(jo2["data"]));
                    for (int i = 0; i < ja2.Count; i++)
                    {
                        PoolKosItem mkos = new PoolKosItem();
                        mkos.EmployId = ConvertTo.ToObjectString(ja2[i]["EmployId"]);
                        mkos.UserId = ConvertTo.ToObjectString(ja2[i]["UserId"]);
                        mkos.AuthStatus = ConvertTo.ToObjectString(ja2[i]["AuthStatus"]);
                        mkos.KosNickName = ConvertTo.ToObjectString(ja2[i]["KosNickName"]);
                        mkos.KosUserId = ConvertTo.ToObjectString(ja2[i]["KosUserId"]);
                        mkos.KosAvatarImg = ConvertTo.ToObjectString(ja2[i]["KosAvatarImg"]);
                        mi.KosList.Set(mkos);
                    }
                    m_Success = true;
                }
                else
                {
                    m_Error = Convert.ToString(jo2["error"]);
                }

            }
            catch (Exception ex)
            {
                m_Error = ex.Message;
                ErrorLog.AddLog("获取账号信息异常：" + ex.Message);
            }
            jo["success"] = m_Success;
            jo["error"] = m_Error;
            // As in AsyncGetKosInfobackFunc, list carries the raw data array, or null when the
            // request or parse failed.
            jo["list"] = jo2["data"];
            string jstr2 = jo.ToString(Newtonsoft.Json.Formatting.None);
            this.m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetKosListbackFuncCallBack(" + jstr2 + ")");
            #endregion
        }
        #endregion
    }
}
