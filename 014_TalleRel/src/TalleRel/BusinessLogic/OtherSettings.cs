/*
 * Exposes functions to the page's JavaScript that turn settings-screen calls into background
 * tasks. Each registered function except BrowseImg wraps its first script argument (or an empty
 * string, for GetCompanyAppid) in a ModThreadBack named after the call. It then adds that task to
 * the shared ProcessingTasks collection on PublicData.Instance.InitData and returns nothing to the
 * script. BrowseImg instead acts at once, opening a web address or a local image through the
 * system shell. Failures are logged and reported back by calling showMessage in the form's
 * main-iframe frame.
 */
namespace TalleRel.BusinessLogic;

using System;
using System.Diagnostics;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;

internal class OtherSettings: JSObject
{
    /// <summary>
    /// Parent form, used only to reach the browser's main-iframe frame when a handler needs to show
    /// an error.
    /// </summary>
    private frmMain pForm = null;
    internal OtherSettings(frmMain parentForm)
    {
        // Each name given to AddFunction is what the page script calls, and the handler attached
        // to Execute runs when it does.
        this.AddFunction("GetPara").Execute += GetPara;
        this.AddFunction("ShowView").Execute += ShowView;
        this.AddFunction("Save").Execute += Save;
        this.pForm = parentForm;

        this.AddFunction("BisJoinPublicityPage").Execute += BisJoinPublicityPage;
        this.AddFunction("GetCompanyAppid").Execute += GetCompanyAppid;
        
        this.AddFunction("GetPcpsPara").Execute += GetPcpsPara;
        this.AddFunction("BrowseImg").Execute += BrowseImg;
        this.AddFunction("SaveImg").Execute += SaveImg;
    }
    #region 打开图片
    private void BrowseImg(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            string target = e.Arguments[0].ToString();
            Uri uri;
            // Only absolute http or https addresses go to the default browser; anything else is
            // treated as a file.
            if (Uri.TryCreate(target, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
            else
            {
                string path = (uri != null && uri.IsFile) ? uri.LocalPath : target;
                // Loading and disposing the image makes a missing file or a non-image throw into
                // the catch before the shell is asked to open it.
                using (System.Drawing.Image.FromFile(path))
                {
                }
                Process.Start(path);
            }
           
        }
        catch (Exception m)
        {
            // The page gets the same message whether the address, the image check or the launch
            // failed.
            MyDebug.debug("打开浏览器失败", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('打开浏览器失败')");
        }
    }
    #endregion

    #region 设置参数任务

    /// <summary>
    /// 添加或修改 设置参数信息 任务
    /// </summary>
    private void Save(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "SavePara";
            // No parsing happens here; the first script argument goes into the task as its string
            // form.
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("添加设置参数信息任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('设置参数信息')");
        }
    }
    /// <summary>
    /// 添加或修改 获取参数信息 任务
    /// </summary>
    private void GetPara(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "GetPara";
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("添加获取参数信息任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('获取参数信息')");
        }
    }

    /// <summary>
    /// 添加或修改 存显示设置中图片 任务
    /// </summary>
    private void SaveImg(object sender, CfrV8HandlerExecuteEventArgs e)
    {
            try
        {
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "SaveImg";
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("添加 存显示设置中图片 任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('保存图片失败')");
        }
    }
    /// <summary>
    /// 添加或修改 显示设置预览 任务
    /// </summary>
    private void ShowView(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "ShowView";
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("添加 显示设置预览 任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('预览失败')");
        }
    }
    #endregion 设置参数任务



    #region 企业宣传页
    /// <summary>
    /// 获取 手机端 是否打开企业宣传页
    /// </summary>
    private void BisJoinPublicityPage(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            // Same pattern as the settings tasks; only the task name differs.
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "BisJoinPublicityPage";
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("是否进入企业宣传页任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('是否进入企业宣传页失败')");
        }
    }

    /// <summary>
    /// 获取是否进入企业宣传页的配置信息
    /// </summary>
    private void GetPcpsPara(object sender, CfrV8HandlerExecuteEventArgs e)
    {
        try
        {
            ModThreadBack task = new ModThreadBack();
            task.TaskName = "GetPcpsPara";
            task.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            // The log text matches BisJoinPublicityPage's, so only the page message tells the two
            // failures apart.
            MyDebug.debug("是否进入企业宣传页任务异常", m);
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('获取是否进入企业宣传页配置失败')");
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
            // Script arguments are ignored; this task always carries an empty request.
            task.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        catch (Exception m)
        {
            MyDebug.debug("获取企业APPID", m);
            // On failure the page shows the same message as GetPcpsPara.
            this.pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript($"showMessage('获取是否进入企业宣传页配置失败')");
        }
    }
    #endregion

}
