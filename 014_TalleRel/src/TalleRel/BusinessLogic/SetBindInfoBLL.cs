/*
 * Exposes four functions that a Chromium page can call from JavaScript through this JSObject: save
 * binding information, load a page of it, delete it, and request a GUID with a QR code. Each
 * handler reads positional arguments from the V8 call and, for the first three, packs them with
 * SystemPara.Siteid into JSON text. It then queues a ModThreadBack task on the shared
 * PublicData.Instance.InitData.ProcessingTasks queue and returns without setting any result for
 * the caller. When queuing fails, the first three handlers log the error and show a message in the
 * "main-iframe" frame of the parent form.
 */
using Chromium;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.DataSave;
using TalleRel.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// 二维码对应信息BLL
    /// </summary>
    class SetBindInfoBLL : JSObject
    {
        /// <summary>
        /// 父窗体
        /// </summary>
        private object pForm;

        /// <summary>
        /// 二维码对应信息BLL构造函数
        /// </summary>
        /// <param name="parentForm"></param>
        internal SetBindInfoBLL(frmMain parentForm)
        {
            // Kept as object; each catch block casts it back to HtmlUIForm to reach the browser,
            // so the form passed in must be an HtmlUIForm.
            pForm = parentForm;

            //添加方法：
            // 添加二维码和对应的信息
            AddFunction("setBindInfo").Execute += SetBindInfo;
            //获取二维码绑定的信息
            AddFunction("InitBindInfoFrm").Execute += InitBindInfoFrm;
            // Registered with no arguments checked beyond the first; the handler below reads only
            // a GUID.
            AddFunction("deleteBindInfo").Execute += DeleteBindInfo;
            
            // Forwards its first argument unchanged to a task named "GetGuidAndQRCode".
            AddFunction("getGuid").Execute += GetGuid;

           
        }

        /// <summary>
        /// 设置二维码绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetBindInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string name = string.Empty;
                string remark = string.Empty;
                string userIds = string.Empty;
                string s = string.Empty;
                string imgurl = "";
                string isadd = "";
                string qrtype = "";

                //判断传递过来的参数
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    name = e.Arguments[0].ToString();
                    remark = e.Arguments[1].ToString();
                    // The third argument becomes the "guid" key; isadd is passed through as text.
                    s = e.Arguments[2].ToString();
                    userIds = e.Arguments[3].ToString();
                    imgurl = e.Arguments[4].ToString();
                    isadd = e.Arguments[5].ToString();
                    qrtype= e.Arguments[6].ToString();
                    
                }

                //添加任务
                JObject jObject = new JObject();
                jObject.Add("siteid",SystemPara.Siteid);
                jObject.Add("guid",s);
                jObject.Add("remark", remark);
                jObject.Add("name",name);
                jObject.Add("userids",userIds);
                jObject.Add("imgurl",imgurl);//图片路径
                jObject.Add("isadd", isadd);
                jObject.Add("qrtype",qrtype);

                // The task carries only its name and the JSON text; nothing is sent back to the
                // page from here.
                ModThreadBack model = new ModThreadBack();
                model.TaskName = "SetBindInfo";
                model.RequestPara = jObject.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(model);
            }
            catch (Exception ex)
            {

                // Any exception while reading arguments or queuing lands here, so the page sees a
                // save-failure message.
                MyDebug.debug("添加保存二维码信息任务异常", ex);
                //显示提示信息
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }
        }

        /// <summary>
        /// 初始页面,二维码绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitBindInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string guid = string.Empty;
                string curpage = string.Empty;
                string name = string.Empty;
                string remark = string.Empty;
                string userIds = string.Empty;
                string pagesize = string.Empty;

                // Unlike the save handler, there is no empty check on the first argument. Six
                // arguments are expected in order: guid, name, remark, userIds, curpage, pagesize.
                if (e.Arguments != null && e.Arguments.Length > 0)
                {
                    guid = e.Arguments[0].ToString();
                    name = e.Arguments[1].ToString();
                    remark = e.Arguments[2].ToString();
                    userIds = e.Arguments[3].ToString();
                    curpage = e.Arguments[4].ToString();
                    pagesize = e.Arguments[5].ToString();
                }

                JObject jObject = new JObject();
                jObject.Add("siteid", SystemPara.Siteid);
                // The key is "guids", plural, while the save and delete handlers use "guid".
                jObject.Add("guids", guid);
                jObject.Add("name", name);
                jObject.Add("remark", remark);
                jObject.Add("userids", userIds);
                jObject.Add("curpage", curpage);
                jObject.Add("pagesize", pagesize);

                //向后台传递数据，加载二维码绑定信息
                ModThreadBack model = new ModThreadBack();
                model.TaskName = "InitBindInfoFrm";
                model.RequestPara = jObject.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(model);
            }
            catch (Exception ex)
            {
                // Reached when fewer than six arguments arrive or queuing throws, and the page
                // then shows "页面初始化失败".
                MyDebug.debug("添加二维码初始化绑定数据任务异常", ex);
                //显示提示信息
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("页面初始化失败") + ")");
            }
        }
        /// <summary>
        /// 删除二维码绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteBindInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string guid = string.Empty;
                // An empty or missing first argument leaves guid empty, and a delete task is still
                // queued with an empty "guid" key.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    guid = e.Arguments[0].ToString();
                }
                JObject jObject = new JObject();
                jObject.Add("guid", guid);
                jObject.Add("siteid",SystemPara.Siteid);
                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = "DeleteBindInfo";
                modThreadBack.RequestPara = jObject.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加删除二维码信息任务异常", ex);
                //显示提示信息
                ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("删除失败") + ")");
            }
        }

        /// <summary>
        /// Has no try/catch and no argument check, so a call without arguments throws back into the
        /// V8 handler instead of showing a message.
        /// </summary>
        private void GetGuid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = "GetGuidAndQRCode";
            // Unlike the other handlers, the raw first argument is used as RequestPara, with no
            // JSON wrapping and no site id added.
            modThreadBack.RequestPara = e.Arguments[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

    }
}
