/*
 * Lets page JavaScript call into the desktop application through a JSObject whose function names
 * are bound to C# handlers. Most handlers do no work of their own. They wrap the first JavaScript
 * argument as a string in a ModThreadBack, tagged with a task name, and add it to the shared
 * PublicData.Instance.InitData.ProcessingTasks list, then return at once. BrowseImg is different:
 * it checks its argument as an absolute http or https URL and opens it with Process.Start. When a
 * handler throws, it logs through MyDebug.debug and runs showMessage in the "main-iframe" frame of
 * the parent form's browser.
 */
using Chromium;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.Model;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Diagnostics;

namespace TalleRel.BusinessLogic
{
    internal class OtherSettings : JSObject
    {
        /// <summary>
        /// Parent form whose browser is used only on error paths, to show a message in the
        /// "main-iframe" frame.
        /// </summary>
        private frmMain pForm;
        /// <summary>
        /// 初始化挂在到html页面全局变量中的 js对象 名称，以及c#代码中的实现
        /// </summary>
        /// <param name="parentForm"></param>
        internal OtherSettings(frmMain parentForm)
        {
            // Each string becomes a function on the JS object, and page script must call it by
            // exactly this name to reach the handler bound here.
            AddFunction("ShowView").Execute += new CfrV8HandlerExecuteEventHandler(ShowView);
            AddFunction("BisJoinPublicityPage").Execute += new CfrV8HandlerExecuteEventHandler(BisJoinPublicityPage);
            AddFunction("GetCompanyAppid").Execute += new CfrV8HandlerExecuteEventHandler(GetCompanyAppid);
            AddFunction("GetPcpsPara").Execute += new CfrV8HandlerExecuteEventHandler(GetPcpsPara);
            AddFunction("Save").Execute += new CfrV8HandlerExecuteEventHandler(Save);
            AddFunction("SaveImg").Execute += new CfrV8HandlerExecuteEventHandler(SaveImg);
            AddFunction("BrowseImg").Execute += new CfrV8HandlerExecuteEventHandler(BrowseImg);
            AddFunction("GetPara").Execute += new CfrV8HandlerExecuteEventHandler(GetPara);

            // Set after registration; handlers read it only inside their catch blocks.
            this.pForm = parentForm;
        }

        #region 页面调用方法
        private void BrowseImg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // If page script passes no argument, reading index 0 throws, and the catch below
                // reports the failure instead of the call crashing.
                string value = e.Arguments[0].ToString();
                Uri uri;
                // A relative path such as img/a.png fails the absolute-URI test, and a file: URI
                // fails the scheme test; both throw and end in the catch.
                if (!Uri.TryCreate(value, UriKind.Absolute, out uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new ArgumentException("不支持的浏览器地址", "value");
                }
                // Passing the validated URL to Process.Start opens it with the system's default
                // handler for that scheme.
                Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                MyDebug.debug("打开浏览器失败", ex);

                // Errors are shown in the named frame, so that frame must exist in the loaded page
                // for the message to appear.
                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(打开浏览器失败)");
            }
        }

        private void Save(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // TaskName is the only field that tells these queued tasks apart, so each name
                // here must stay in step with whatever reads ProcessingTasks.
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "SavePara";
                // The argument is passed on as raw text; any parsing happens after the task leaves
                // the queue.
                back.RequestPara = e.Arguments[0].ToString();
                // Queuing finishes the call, so no result goes back to JavaScript from here.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加设置参数信息任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(设置参数信息)");
            }
        }

        private void GetPara(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "GetPara";
                back.RequestPara = e.Arguments[0].ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加获取参数信息任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(获取参数信息)");
            }
        }

        private void SaveImg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "SaveImg";
                back.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加 存显示设置中图片 任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(保存图片失败)");
            }

        }

        private void ShowView(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "ShowView";
                back.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加 显示设置预览 任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(预览失败)");
            }
        }

        private void BisJoinPublicityPage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "BisJoinPublicityPage";
                back.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("是否进入企业宣传页任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(是否进入企业宣传页失败)");
            }
        }

        private void GetPcpsPara(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack back = new ModThreadBack();
                back.TaskName = "GetPcpsPara";
                back.RequestPara = e.Arguments[0].ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(back);
            }
            catch (Exception ex)
            {
                MyDebug.debug("是否进入企业宣传页任务异常", ex);

                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(获取是否进入企业宣传页配置失败)");
            }
        }
        /// <summary>
        /// 获取企业APPID
        /// </summary>
        private void GetCompanyAppid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack task = new ModThreadBack();
                task.TaskName = "GetCompanyAppid";
                // Takes no input from page script: any JavaScript arguments are ignored and an
                // empty RequestPara is queued.
                task.RequestPara = "";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
            }
            catch (Exception m)
            {
                MyDebug.debug("获取企业APPID", m);
                this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('获取是否进入企业宣传页配置失败')");
            }
        }
        #endregion
    }
}
