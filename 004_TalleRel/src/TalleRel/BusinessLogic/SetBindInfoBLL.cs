/*
 * Exposes four functions to page script in the embedded Chromium browser and turns each call into
 * a named background task. Each handler reads positional V8 arguments, packs them with
 * SystemPara.Siteid into a JSON string, and queues a ModThreadBack on the shared ProcessingTasks
 * queue. Nothing is returned to the script. If building or queueing the task throws, three
 * handlers log the error and call showMessage in the parent form's main-iframe frame.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web;

namespace TalleRel.BusinessLogic
{
    class SetBindInfoBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Stored as object and cast to frmMain in each catch block, so it must be the form passed
        /// to the constructor.
        /// </summary>
        object pForm;
        /// <summary>
        /// 构造方法
        /// </summary>
        internal SetBindInfoBLL(frmMain parentForm)
        {
            pForm = parentForm;
            AddFunction("InitBindInfoFrm").Execute += new CfrV8HandlerExecuteEventHandler(InitBindInfoFrm);//初始化关联信息
            // Script names need not match task names: getGuid queues a task named
            // GetGuidAndQRCode.
            AddFunction("getGuid").Execute += new CfrV8HandlerExecuteEventHandler(GetGuid);//获取GUID
            AddFunction("setBindInfo").Execute += new CfrV8HandlerExecuteEventHandler(SetBindInfo);//保存关联信息
            AddFunction("deleteBindInfo").Execute += new CfrV8HandlerExecuteEventHandler(DeleteBindInfo);  //删除关联信息
        }

        #region 添加或修改关联信息
        /// <summary>
        /// 添加或修改关联信息
        /// </summary>
        private void SetBindInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string name = string.Empty;
                string isadd = string.Empty;
                string guid = string.Empty;
                string userids = string.Empty;
                string imgurl = string.Empty;
                string remark = string.Empty;

                // Only the first argument is checked. If it is non-empty, arguments 1 to 5 are
                // read as well, so a call with fewer than six values throws and ends in the catch.
                // If it is empty, every field is sent as an empty string.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    name = e.Arguments[0].ToString();
                    remark = e.Arguments[1].ToString();
                    guid = e.Arguments[2].ToString();
                    userids = e.Arguments[3].ToString();
                    imgurl = e.Arguments[4].ToString();
                    isadd = e.Arguments[5].ToString();
                }
                JObject jobj = new JObject();
                jobj.Add("siteid", SystemPara.Siteid);
                jobj.Add("guid", guid);
                jobj.Add("remark", remark);
                jobj.Add("name", name);
                jobj.Add("userids", userids);
                jobj.Add("imgurl", imgurl);
                jobj.Add("isadd", isadd);
                ModThreadBack mtb = new ModThreadBack();
                mtb.RequestPara = jobj.ToString();
                mtb.TaskName = "SetBindInfo";
                // AddTask only queues the work, so the result of the save is not reported here.
                // Only exceptions raised before or during queueing reach the catch.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                // The text goes through JsonConvert.SerializeObject, which makes it a quoted and
                // escaped JavaScript string literal for the showMessage call built on the next
                // line.
                MyDebug.debug("添加保存二维码信息任务异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("保存失败") + ")");
            }

        }
        #endregion

        #region 初始化绑定信息
        /// <summary>
        /// 初始化绑定信息
        /// </summary>
        private void InitBindInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string guid = string.Empty;
                string name = string.Empty;
                string remark = string.Empty;
                string userids = string.Empty;
                string curpage = string.Empty;
                string pagesize = string.Empty;

                // Any argument list that is not empty must hold six values in the order guid,
                // name, remark, userids, curpage, pagesize. A shorter list throws on indexing and
                // ends in the catch.
                if (e.Arguments.Length > 0 && e.Arguments != null)
                {
                    guid = e.Arguments[0].ToString();
                    name = e.Arguments[1].ToString();
                    remark = e.Arguments[2].ToString();
                    userids = e.Arguments[3].ToString();
                    curpage = e.Arguments[4].ToString();
                    pagesize = e.Arguments[5].ToString();
                }
                JObject jobj = new JObject();
                jobj.Add("siteid", SystemPara.Siteid);
                // The single guid value is sent under the key guids, while the save and delete
                // requests use the key guid.
                jobj.Add("guids", guid);
                jobj.Add("name", name);
                jobj.Add("remark", remark);
                jobj.Add("userids", userids);
                jobj.Add("curpage", curpage);
                jobj.Add("pagesize", pagesize);
                ModThreadBack mtb = new ModThreadBack();
                mtb.RequestPara = jobj.ToString();
                mtb.TaskName = "InitBindInfoFrm";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加二维码初始化绑定数据任务异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("页面初始化失败") + ")");
            }
        }
        #endregion

        #region 删除绑定信息
        /// <summary>
        /// 删除绑定信息
        /// </summary>
        private void DeleteBindInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string guid = string.Empty;
                // If the first argument is missing or empty, the delete task is still queued, with
                // an empty guid.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    guid = e.Arguments[0].ToString();
                }
                JObject jobj = new JObject();
                jobj.Add("guid", guid);
                jobj.Add("siteid", SystemPara.Siteid);
                ModThreadBack mtb = new ModThreadBack();
                mtb.RequestPara = jobj.ToString();
                mtb.TaskName = "DeleteBindInfo";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
            }
            catch (Exception ex)
            {
                MyDebug.debug("添加删除二维码信息任务异常", ex);
                ((frmMain)pForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("showMessage(" + JsonConvert.SerializeObject("删除失败") + ")");
            }
        }
        #endregion

        #region 获取GUID
        /// <summary>
        /// 获取GUID
        /// </summary>
        private void GetGuid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack mtb = new ModThreadBack();
            // No arguments are read and the request is an empty string. There is no catch, so an
            // exception from AddTask leaves this V8 handler.
            mtb.RequestPara = "";
            mtb.TaskName = "GetGuidAndQRCode";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(mtb);
        }
        #endregion
    }
}
