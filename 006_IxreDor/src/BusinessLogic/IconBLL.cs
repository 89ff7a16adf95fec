/*
 * Exposes icon-tag add, update, delete and list operations to page script running in the embedded
 * Chromium browser. Each script-callable handler does no work itself: it wraps its first argument
 * in a ModThreadBack task named after the script function and queues it on the shared background
 * thread, so the browser callback returns at once. The public static methods ending in Server do
 * the remote work from a string parameter. They stamp the configured website id onto a
 * SetIconInfoModel and call ServiceHelper, or post directly for the list query. Failures there are
 * logged and become a null or empty result rather than an exception.
 */
using System;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Common;
using IxreDor.Model;
using TalleRel.Model.Jsons.GetParameter;
using TalleRel.Model.Jsons.SetParameter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;

namespace IxreDor.BusinessLogic
{
    //前端调用后台JS方法实现标记信息的添加、修改、删除和查询
    internal class IconBLL : JSObject
    {
        /// <summary>
        /// Holds the owning main form handed to the constructor.
        /// </summary>
        private object pForm;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IconBLL(frmMain parentForm)
        {
            this.pForm = parentForm;
            // Script must call these exact names, including the spelling UpdeteIconMessage.
            // PublicAddInfo is routed to SetIconMessage, and each handler's queued task name
            // repeats its script name.
            AddFunction("PublicAddInfo").Execute += new CfrV8HandlerExecuteEventHandler(SetIconMessage);
            AddFunction("InitIconInfoFrm").Execute += new CfrV8HandlerExecuteEventHandler(InitIconInfoFrm);
            AddFunction("DeleteIconInfo").Execute += new CfrV8HandlerExecuteEventHandler(DeleteIconInfo);
            AddFunction("UpdeteIconMessage").Execute += new CfrV8HandlerExecuteEventHandler(UpdeteIconMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIconMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str="";
            ModThreadBack result = new ModThreadBack();
            result.TaskName = "PublicAddInfo";
            // Arguments[0] is read without a count check, so script must pass at least one
            // argument; its string form becomes the task parameter as is.
            str = e.Arguments[0].ToString();
            result.Para = str;
            PublicData.Instance._SystemBackgroundThread.AddTask(result);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetSetIconMessageServer(object param, out bool setHeaderImgResult)
        {
            JObject obj2 = new JObject();
            // An empty or null param leaves obj2 as an empty object, so the tagname lookup below
            // yields null and its ToString throws, which the catch turns into a null return.
            bool result = string.IsNullOrEmpty((string)param);
            if (!result)
            {
                obj2 = JObject.Parse((string)param);
            }
            // The out flag is set to true before the remote call and never changed, so callers see
            // true even when null is returned.
            setHeaderImgResult = true;
            try
            {
                SetIconInfoModel tagnameInfo = new SetIconInfoModel();
                tagnameInfo.siteid = PublicData.Instance.InitData.WebSiteID;
                tagnameInfo.tagname = obj2["tagname"].ToString();
                // Only the site id and tag name are sent for an add; no tag id is set.
                return ServiceHelper.SetParameterIcon(tagnameInfo);
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug("设置标记超时失败", exception);
                return null;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdeteIconMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str="";
            ModThreadBack result = new ModThreadBack();
            result.TaskName = "UpdeteIconMessage";
            str = e.Arguments[0].ToString();
            result.Para = str;
            PublicData.Instance._SystemBackgroundThread.AddTask(result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetUpdeteIconMessageServer(object param, out bool setHeaderImgResult)
        {
            JObject obj2 = new JObject();
            bool result = string.IsNullOrEmpty((string)param);
            if (!result)
            {
                obj2 = JObject.Parse((string)param);
            }
            setHeaderImgResult = true;
            try
            {
                SetIconInfoModel tagnameInfo = new SetIconInfoModel();

                tagnameInfo.siteid = PublicData.Instance.InitData.WebSiteID;
                tagnameInfo.tagname = obj2["tagname"].ToString();
                // tagid arrives as JSON and is parsed from its string form, so "7" or 7 both give
                // 7; a missing or non-numeric value throws and ends in a null result.
                tagnameInfo.tagid = int.Parse(obj2["tagid"].ToString());

                return ServiceHelper.UpdateParameterIcon(tagnameInfo);

            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug("修改标记失败", exception);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteIconInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str="";
            ModThreadBack result = new ModThreadBack();
            result.TaskName = "DeleteIconInfo";
            str = e.Arguments[0].ToString();
            result.Para = str;
            PublicData.Instance._SystemBackgroundThread.AddTask(result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetDeleteIconInfoServer(object param, out bool setHeaderImgResult)
        {
            setHeaderImgResult = true;
            try
            {
                SetIconInfoModel tagnameInfo = new SetIconInfoModel();

                tagnameInfo.siteid = PublicData.Instance.InitData.WebSiteID;
                // Unlike add and update, delete treats the raw parameter as the tag id itself, so
                // "42" gives tagid 42 with no JSON wrapper.
                tagnameInfo.tagid = int.Parse((string)param);

                return ServiceHelper.SetParameterDeleIcon(tagnameInfo);
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug("修改标记失败", exception);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitIconInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string str="";
            ModThreadBack result = new ModThreadBack();
            result.TaskName = "InitIconInfoFrm";

            // No argument is read here, so the queued task always carries an empty parameter.
            str="";//没有参数
            result.Para = str;
            PublicData.Instance._SystemBackgroundThread.AddTask(result);
        }

        /// <summary>
        /// 初始化标记信息页面获取数据的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitIconInfoFrmServer()
        {
            try
            {
                GetParameterRequestModel requestModel = new GetParameterRequestModel();
                requestModel.siteid = PublicData.Instance.InitData.WebSiteID;
                string jsonRequestData = JsonConvert.SerializeObject(requestModel);
                // The path is appended to the configured server base URL with no separator added.
                string TagName_Server_URL = PublicData.Instance.InitData.QuickApp_Server_URL + "Taggs/GetJsonList";
                string jsonResponseData = HttpUtil.SendHttpPost(TagName_Server_URL, jsonRequestData);
                // A reply that is not a JSON object, or lacks a code field, throws here or on the
                // next line and the catch returns an empty string.
                JObject response = (JObject)JsonConvert.DeserializeObject(jsonResponseData);
                // Only the response's code field is returned, as a string, not any tag list in the
                // reply.
                string result = response["code"].ToString();
                return result;
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug("InitIconInfoFrm", exception);
                return "";
            }
        }

    }
}
