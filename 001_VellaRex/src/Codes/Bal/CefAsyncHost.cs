/*
 * Exposes window-control and status functions to page JavaScript through a JSObject, and the
 * constructor registers each function by name. Each handler casts the stored parent form to Form
 * to read or change its WindowState, or to HtmlUIForm to run script in its Chromium browser.
 * GetWindowState answers synchronously with an integer. MaxWindow and GetBottomInfo answer by
 * calling the page functions SelImg and GetBottomInfoSyn, so the loaded page must define them.
 * Because of these casts, the form passed in must be usable both as a Form and as an HtmlUIForm.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using VellaRex.Codes.Common;
using VellaRex.Codes.Dal;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Windows.Forms;

namespace VellaRex.Codes.Bal
{    
    class CefAsyncHost: JSObject
    {
        /// <summary>
        /// Set once in the constructor and typed as Object, so every handler casts it back before
        /// use.
        /// </summary>
        private Object m_ParentForm;
        /// <summary>
        /// The string names given to AddFunction are the names page script calls on this object, so
        /// renaming one here breaks the matching JS call.
        /// </summary>
        public CefAsyncHost(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;

            #region 域名.CloseWindow

            //关闭域名 对应js中也要改变 
            this.AddFunction("CloseWindow").Execute += new CfrV8HandlerExecuteEventHandler(CloseWindow);
            #endregion

            #region 域名.MaxWindow

            //最大化域名 对应js中也要改变 ////
            this.AddFunction("MaxWindow").Execute += new CfrV8HandlerExecuteEventHandler(MaxWindow);
            #endregion
            #region 域名.HideWindow

            //隐藏域名 对应js中也要改变 
            this.AddFunction("HideWindow").Execute += new CfrV8HandlerExecuteEventHandler(HideWindow);
            #endregion

            #region 域名.GetWindowState

            this.AddFunction("GetWindowState").Execute += new CfrV8HandlerExecuteEventHandler(GetWindowState);
            #endregion

            #region 域名.SetWindowState

            this.AddFunction("SetWindowState").Execute += new CfrV8HandlerExecuteEventHandler(SetWindowState);
            #endregion

            #region 域名.GetBottomInfo

            this.AddFunction("GetBottomInfo").Execute += new CfrV8HandlerExecuteEventHandler(GetBottomInfo);
            #endregion
        }
        #region void CloseWindow(object sender, CfrV8HandlerExecuteEventArgs e)

        //关闭操作域名
        private void CloseWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            
            // Ends the whole application's message loop instead of closing only the parent form.
            System.Windows.Forms.Application.Exit();
        }
        #endregion
        #region void HideWindow(object sender, CfrV8HandlerExecuteEventArgs e)

        //隐藏操作域名   为最小化
        private void HideWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ((Form)this.m_ParentForm).WindowState = FormWindowState.Minimized;
        }
        #endregion
        #region void MaxWindow(object sender, CfrV8HandlerExecuteEventArgs e)

        //最大化操作域名 
        private void MaxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The state read here, before any change, decides both the image name sent to the page
            // and the new window state.
            bool bMax = ((Form)this.m_ParentForm).WindowState == FormWindowState.Maximized;
            // The loop body runs exactly once and leaves through the break at its end.
            while (true)
            {
                // Example: a Normal window gives bMax false, so sign04.png is sent and the window
                // is maximized; a Maximized window gets sign04hover.png and is restored to Normal.
                String str = "sign04.png";
                if (bMax)
                {
                    str = "sign04hover.png";
                }

                if (bMax)
                {
                    ((Form)this.m_ParentForm).WindowState = FormWindowState.Normal;
                }
                else
                {
                    ((Form)this.m_ParentForm).WindowState = FormWindowState.Maximized;
                }
                ((HtmlUIForm)this.m_ParentForm).Chromium.ExecuteJavascript("SelImg('" + str + "')");
                // The page is told about the image only after WindowState has been changed.
                break;
            }
        }
        #endregion
        #region void GetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)

        //获取当前页面窗口状态  JS return数字对象, 代表窗口状态
        //0-Normal
        //1-Maximized
        private void GetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Only Maximized yields 1; both Normal and Minimized yield 0.
            bool bMax = ((Form)this.m_ParentForm).WindowState == FormWindowState.Maximized;
            if (bMax)
            {
                e.SetReturnValue(CfrV8Value.CreateInt(1));
            }
            else
            {
                e.SetReturnValue(CfrV8Value.CreateInt(0));
            }
        }
        #endregion
        #region void SetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)

        //切换窗口状态, 最大化时还原为Normal, 否则最大化
        private void SetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Uses the same toggle as MaxWindow but does not update the page image.
            bool bMax = ((Form)this.m_ParentForm).WindowState == FormWindowState.Maximized;
            while (true)
            {
                if (bMax)
                {
                    ((Form)this.m_ParentForm).WindowState = FormWindowState.Normal;
                    break;
                }
                else
                {
                    ((Form)this.m_ParentForm).WindowState = FormWindowState.Maximized;
                    break;
                }
            }
        }
        #endregion

        #region void GetBottomInfo(object sender, CfrV8HandlerExecuteEventArgs e)

        //获取版本号与更新时间
        private void GetBottomInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject oJObject;
            try
            {
                // These keys are what the page callback reads; the data goes back through script,
                // not SetReturnValue, so the JS call itself returns nothing.
                oJObject = new JObject();
                oJObject.Add("siteid", AsApplication.Siteid);
                oJObject.Add("version", System.Windows.Forms.Application.ProductVersion);
                oJObject.Add("companymsxtime", AsApplication.CompanyMsxTime);
                //通过JS回调函数返回当前对象  
                ((HtmlUIForm)this.m_ParentForm).Chromium.ExecuteJavascript("GetBottomInfoSyn(" + oJObject.ToString() + ")");
            }
            catch (Exception oEx)
            {
                // On failure the error is only logged and GetBottomInfoSyn is never called, so the
                // page receives no data.
                ErrorLog.AddErrorLog(oEx, "获取应用程序底部数据");
            }
        }

        #endregion

    }
}
