/*
 * Exposes host-side functions to the script in the main form's embedded Chromium page, wiring each
 * registered JavaScript name to a handler through its Execute event. Window handlers act on the
 * stored parent form, and the window ones do nothing when it is null. Data handlers read values
 * from SystemPara and either return them at once with SetReturnValue or push them back as JSON by
 * running a page function through ExecuteJavascript. Outbound messages to another application go
 * through AppSendParaUtil.SendToLRAppPara. Handler exceptions are passed to the page's showMessage
 * function instead of being rethrown.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using cn.weltevio.client;
using cn.weltevio.utils;
using Chromium.WebBrowser;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Xml;
using System.Xml.XPath;
using TalleRel.modules;
using TalleRel.Model;
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using TalleRel.Public.Code;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// Script object that the page calls into. The constructor must run with the frmMain whose
    /// Chromium control hosts the page, because every handler casts back to that form.
    /// </summary>
    class JsFrmMainObject:JSObject
    {
        /// <summary>
        /// Parent form, stored as object and cast to frmMain on each use. It is assigned only after
        /// all functions are registered.
        /// </summary>
        object pForm;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        internal JsFrmMainObject(frmMain parentForm)
        {
            //获取站点信息
            JSFunction F_getSiteMessage = AddFunction("getSiteMessage");
            // Each AddFunction string is the exact name that page script calls. Renaming one here
            // breaks the matching page call.
            F_getSiteMessage.Execute += new CfrV8HandlerExecuteEventHandler(getSiteMessage);
            //窗体函数
            JSFunction F_minWindow = AddFunction("minWindow");
            F_minWindow.Execute += new CfrV8HandlerExecuteEventHandler(minWindow);
            JSFunction F_maxWindow = AddFunction("maxWindow");
            F_maxWindow.Execute += new CfrV8HandlerExecuteEventHandler(maxWindow);
            JSFunction F_closeWindow = AddFunction("closeWindow");
            F_closeWindow.Execute += new CfrV8HandlerExecuteEventHandler(closeWindow);
            //测试用函数
            JSFunction F_showDevTools = AddFunction("showDevTools");
            // Lets page script open the browser developer tools through frmMain.ShowDevTools.
            F_showDevTools.Execute += new CfrV8HandlerExecuteEventHandler(ShowDevTools);
            //发送开通功能的消息
            JSFunction F_SendOpenFunction = AddFunction("SendOpenFunction");
            F_SendOpenFunction.Execute += new CfrV8HandlerExecuteEventHandler(SendOpenFunction);
            //获取是否已开通功能
            JSFunction F_GetConmmpanyBisOpen = AddFunction("GetConmmpanyBisOpen");
            F_GetConmmpanyBisOpen.Execute += new CfrV8HandlerExecuteEventHandler(GetConmmpanyBisOpen);
            //获取底部信息的同步函数
            JSFunction F_getBottomInfoSyn = AddFunction("GetBottomInfoSyn");
            F_getBottomInfoSyn.Execute += new CfrV8HandlerExecuteEventHandler(GetBottomInfoSyn);
            //赋值窗体
            this.pForm = parentForm;
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void minWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (this.pForm != null)
            {
                ((frmMain)this.pForm).WindowState = FormWindowState.Minimized;
            }
        }
        /// <summary>
        /// 最大化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void maxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Toggles between maximized and normal. Afterwards the page's SelImg gets "min.png"
            // when the form is now maximized and "max.png" when it is restored, so the page icon
            // follows the new state.
            if (this.pForm == null)
            {
                return;
            }
            //恢复时的图标
            string smg = "max.png";
            //判断是否为最大化窗口
            var isSlected = ((frmMain)this.pForm).WindowState == FormWindowState.Maximized;
            //执行最大化或恢复
            if (!isSlected)
            {
                ((frmMain)this.pForm).WindowState = FormWindowState.Maximized;
                //最大化时的图标
                smg = "min.png";
            }
            else
            {
                ((frmMain)this.pForm).WindowState = FormWindowState.Normal;
                smg = "max.png";
            }
            ((frmMain)this.pForm).Chromium.ExecuteJavascript("SelImg('" + smg + "')");
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void closeWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //执行某些判断及操作后退出应用程序
            if (this.pForm != null)
            {
                // Shutdown order is: notify the other app with "closeappcallback", stop
                // ProcessingTasks, then close the form. The first two steps run while the form
                // still exists.
                IxreDor.Common.AppSendParaUtil.SendToLRAppPara("closeappcallback");
                PublicData.Instance.InitData.ProcessingTasks.Exit();
                ((frmMain)this.pForm).Close();
            }
        }
        /// <summary>
        /// 显示开发工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (this.pForm != null)
            {
                ((frmMain)this.pForm).ShowDevTools();
            }
        }
        /// <summary>
        /// 获取站点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void getSiteMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // 获取站点ID、到期时间及版本
            try
            {
                // Builds {siteid, endtime, version} from SystemPara. Instead of being returned,
                // the result is delivered by calling SynGetSiteMessage in the frame named
                // "main-iframe". job.ToString() emits a JSON object literal that becomes that
                // call's argument.
                JObject job = new JObject();
                job.Add("siteid", SystemPara.Siteid);
                job.Add("endtime", SystemPara.CompanyMsxTime);
                job.Add("version", SystemPara.Version);
                ((frmMain)this.pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("SynGetSiteMessage(" + job.ToString() + ")");
            }
            catch (Exception ex)
            {
                ((frmMain)this.pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\"" + ex.Message + ")");
            }
        }
        /// <summary>
        /// 获取是否已开通功能
        /// </summary>
        void GetConmmpanyBisOpen(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Unlike most handlers here, this one answers synchronously. The script call receives
            // SystemPara.BisSuccessOpenFunction as its return value.
            try
            {
                e.SetReturnValue(SystemPara.BisSuccessOpenFunction);
            }
            catch (Exception ex)
            {
                ((frmMain)this.pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\"" + ex.Message + ")");
            }
        }
        /// <summary>
        /// 发送开通功能的消息
        /// </summary>
        void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Page script must pass exactly two arguments, a contact name and a phone, both read
            // as strings. Null or any other count returns the "参数不全！" text and sends nothing.
            JObject job;
            try
            {
                if (e.Arguments!=null&&e.Arguments.Length == 2)
                {
                    job = new JObject();
                    job.Add("siteid", SystemPara.Siteid);
                    job.Add("userid", SystemPara.UserName);
                    // A fixed apptype value goes out with every open-function request.
                    job.Add("apptype", "10017");
                    job.Add("linkman", e.Arguments[0].StringValue);
                    job.Add("linkmanphone", e.Arguments[1].StringValue);

                    // Sends compact JSON under "sendopenfunctionmsg" to SystemPara.SendappId. Any
                    // reply arrives later through "sendopenfunctionmsg_callback". The empty string
                    // returned to script only means the request was sent.
                    IxreDor.Common.AppSendParaUtil.SendToLRAppPara(SystemPara.SendappId, "sendopenfunctionmsg", job.ToString(Newtonsoft.Json.Formatting.None), "sendopenfunctionmsg_callback");
                    e.SetReturnValue("");
                }
                else
                {
                    e.SetReturnValue("参数不全！");
                }
            }
            catch (Exception ex)
            {
                ((frmMain)this.pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\"" + ex.Message + ")");
            }
        }

        /// <summary>
        /// 获取底部信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GetBottomInfoSyn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // 获取站点ID、到期时间及版本
            try
            {
                // Builds the same JSON as getSiteMessage. Here it is passed to GetBottomInfoSyn on
                // the top-level page rather than in "main-iframe".
                JObject job = new JObject();
                job.Add("siteid", SystemPara.Siteid);
                job.Add("endtime", SystemPara.CompanyMsxTime);
                job.Add("version", SystemPara.Version);
                ((frmMain)this.pForm).Chromium.ExecuteJavascript("GetBottomInfoSyn(" + job.ToString() + ")");
            }
            catch (Exception ex)
            {
                ((frmMain)this.pForm).Chromium.ExecuteJavascript("showMessage(\"获取站点信息失败\"" + ex.Message + ")");
            }
        }
    }
}
