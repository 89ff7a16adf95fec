using Chromium.Remote;
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace MivoLia.Codes.Bal
{
    public partial class CefAsyncHost : JSObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        public CefAsyncHost(frmMain parentForm)
        {
            AddFunction("HideWindow").Execute += HideWindow; //最小化窗口
            AddFunction("MaxWindow").Execute += MaxWindow; //窗口最大化.
            AddFunction("SetWindowState").Execute += SetWindowState; //设置窗口状态
            AddFunction("CloseWindow").Execute += CloseWindow; //关闭窗口
            AddFunction("GetBottomInfo").Execute += GetBottomInfo;//获取底部公司简称
            AddFunction("GetWindowState").Execute += GetWindowState; //获取窗口状态
            // Every registered handler dereferences this field, so a null form fails on the first
            // call from the page.
            m_ParentForm = parentForm; //父窗体
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">e</param>
        /// <param name="e">The <see cref="Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs"/> instance containing the event data.</param>
        private void CloseWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // Exits the whole application rather than closing only this form.
            Application.Exit();
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender">e</param>
        /// <param name="e">The <see cref="Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs"/> instance containing the event data.</param>
        private void HideWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            m_ParentForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 窗口最大化.
        /// </summary>
        /// <param name="sender">e</param>
        /// <param name="e">The <see cref="Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs"/> instance containing the event data.</param>
        private void MaxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string dest;
            // Any state other than maximized, minimized included, leads to maximizing.
            if (m_ParentForm.WindowState == FormWindowState.Maximized)
            {

                m_ParentForm.WindowState = FormWindowState.Normal;
                dest = "sign04hover.png";
            }
            else
            {
                dest = "sign04.png";
                m_ParentForm.WindowState = FormWindowState.Maximized;
            }
            // The page's SelImg receives the icon for the state just left: sign04hover.png after
            // restoring, sign04.png after maximizing. The name is pasted inside single quotes, so
            // it must not contain a quote.
            m_ParentForm.Chromium.ExecuteJavascript("SelImg('" + dest + "')");
        }




        /// <summary>
        /// 获取窗口状态
        /// </summary>
        /// <param name="sender">e</param>
        /// <param name="e">The <see cref="Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs"/> instance containing the event data.</param>
        private void GetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool isMax = m_ParentForm.WindowState == FormWindowState.Maximized;
            if (isMax)
            {
                // The page receives 1 for maximized and 0 for every other state, minimized
                // included.
                e.SetReturnValue(CfrV8Value.CreateInt(1));
                return;
            }
            e.SetReturnValue(CfrV8Value.CreateInt(0));
        }




        /// <summary>
        /// 设置窗口状态
        /// </summary>
        /// <param name="sender">e</param>
        /// <param name="e">The <see cref="Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs"/> instance containing the event data.</param>
        private void SetWindowState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Toggles between maximized and normal like MaxWindow, but leaves the page's icon
            // unchanged. A minimized window becomes maximized.
            bool isMax = m_ParentForm.WindowState == FormWindowState.Maximized;
            if (isMax)
            {
                m_ParentForm.WindowState = FormWindowState.Normal;
                return;
            }
            m_ParentForm.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 获取底部公司简称
        /// </summary>
        private void GetBottomInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject jObj = new JObject();
            jObj.Add("siteid", AsApplication.Siteid);
            jObj.Add("version", Application.ProductVersion);
            jObj.Add("companymsxtime", AsApplication.CompanyMsxTime);
            try
            {
                // The JSON object is written straight into the call as a JavaScript object
                // literal, so the page's GetBottomInfoSyn receives an object rather than a string.
                // The result is pushed back this way and never set as the return value.
                m_ParentForm.Chromium.ExecuteJavascript("GetBottomInfoSyn(" + jObj.ToString() + ")");
            }
            catch (Exception ex)
            {
                // A failure is only logged; the page gets no reply and no error.
                ErrorLog.AddErrorLog(ex, "获取应用程序底部数据");
            }
        }
    }
}
