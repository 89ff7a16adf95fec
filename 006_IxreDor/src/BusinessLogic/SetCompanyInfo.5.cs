/*
 * Connects the script side of the company settings page to the server for two settings: the home
 * page and the website configuration. Each instance handler takes a V8 execute event and queues a
 * ModThreadBack task, made of a task name and a text parameter, on the shared background thread in
 * PublicData. The static Server methods build an update request holding at most one key/value
 * setting, post it with PostSetParameter, and return its result, or null when anything inside the
 * try throws. The static Init methods read one key of the cached company information and return it
 * as a string, or "" on failure.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxreDor.Common;
using IxreDor.BusinessLogic;
using Newtonsoft.Json;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Model.Jsons;
using System.Runtime.CompilerServices;
using TalleRel.Model.Jsons.SetCompanyInfo;
using TalleRel.Model.Jsons.SetParameter;

#endregion

namespace IxreDor.BusinessLogic
{
    public partial class SetCompanyInfo : JSObject
    {
        #region 基本设置-设置公司信息

        /// <summary>
        /// 基本设置-设置公司信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCompanyRobotInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The first script argument is taken as text and is not parsed here, so the script
            // call must pass at least one argument.
            string param = e.Arguments[0].ToString();
            ModThreadBack t = new ModThreadBack();
            t.TaskName = StringHelper.SetCompanyRobotInfo;
            t.Para = param;
            // The handler returns nothing to the script; its only effect is queuing a task that
            // carries the task name and the raw argument.
            PublicData.Instance._SystemBackgroundThread.AddTask(t);
        }
        
        /// <summary>
        /// 调用服务端 公司机器人--基本设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetCompanyRobotInfoServer(string param, out bool setHeaderImgResult)
        {
            bool itWork = false;
            SetParameterRquestModel response = null;
            itWork = !string.IsNullOrEmpty(param);
            if (itWork)
            {
                IxreDor.Model.Jsons.SetCompanyInfo_json_input jsonObj = new Model.Jsons.SetCompanyInfo_json_input();
                jsonObj = JsonConvert.DeserializeObject<IxreDor.Model.Jsons.SetCompanyInfo_json_input>(param);
            }
            // The out flag is set to true on every path, including when the post later fails and
            // null is returned.
            setHeaderImgResult = true;

            try
            {
                // The list goes into the request before the entry is added below; the request
                // holds this same list object, so the added entry is part of what gets posted.
                List<SetParameterInfoTypeAndValue> kvpList = new List<SetParameterInfoTypeAndValue>();
                response = new SetParameterRquestModel()
                {
                    actions = StringHelper.GetCompanyUpdateRequest,
                    settings = kvpList
                };
                // The whole param string, not a field taken from it, becomes the value of the
                // CompanyHomePage setting. For example, param {"a":1} is sent as that exact text.
                kvpList.Add(new SetParameterInfoTypeAndValue() { key = StringHelper.CompanyHomePage, value = param });
                return PostSetParameter(response);
            }
            catch (Exception ex)
            {
                LogWriter.CommLog.WriteLog(StringHelper.SetCompanyRobotInfoServer, ex);
                // Any exception inside the try is logged and turned into null, so callers must
                // check for null rather than catch.
                return null;
            }
        }

        /// <summary>
        /// 初始化基本设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitFrmRobot(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Initialization takes no input from the script; the event arguments are ignored and
            // an empty parameter is queued.
            string param = "";
            ModThreadBack t = new ModThreadBack();
            t.TaskName = StringHelper.InitFrmRobot;
            t.Para = param;
            PublicData.Instance._SystemBackgroundThread.AddTask(t);
        }

        /// <summary>
        /// 从服务器端初始化
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitFrmServerRobot()
        {
            try
            {
                string[] accessibilies = new string[] { StringHelper.CompanyHomePage };
                // The cached company information is read for the CompanyHomePage key only, and the
                // result is cast to string. A null value comes back as null. A non-string value
                // throws InvalidCastException, which is caught below and gives "".
                return (string)PublicData.Instance._SystemBackgroundThread.GetCachedValue(StringHelper.GetCompanyInfo, accessibilies);
            }
            catch (Exception ex)
            {
                LogWriter.CommLog.WriteLog(StringHelper.InitFrmServerRobotError, ex);
                return "";
            }
        }
        #endregion

        #region 基本设置-扩展设置

        /// <summary>
        /// 基本设置-扩展设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCompanyTalkorSet(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string param = "";
            param = ((object[])e.Arguments)[0].ToString();
            ModThreadBack t = new ModThreadBack();
            t.TaskName = StringHelper.SetCompanyTalkorSet;
            t.Para = param;
            PublicData.Instance._SystemBackgroundThread.AddTask(t);
        }

        /// <summary>
        /// 调用服务器端--基本设置-扩展设置-1
        /// </summary>
        /// <param name="param"></param>
        /// <param name="setHeaderImgResult"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetCompanyTalkorSetServer(string param, out bool setHeaderImgResult)
        {
            // Starting from a fresh instance means an empty param still leaves an object to read
            // Feature from below.
            IxreDor.Model.Jsons.SetCompanyInfo_json_input jsonObj = new Model.Jsons.SetCompanyInfo_json_input();
            bool itWork = false;
            itWork = !string.IsNullOrEmpty(param);
            if (itWork)
            {
                // If param is the JSON literal null, this yields null, and the Feature read inside
                // the try throws, so the method logs and returns null.
                jsonObj = JsonConvert.DeserializeObject<IxreDor.Model.Jsons.SetCompanyInfo_json_input>(param);
            }
            setHeaderImgResult = true;

            try
            {
                List<SetParameterInfoTypeAndValue> kvpList = new List<SetParameterInfoTypeAndValue>();
                SetParameterRquestModel response = null;
                response = new SetParameterRquestModel()
                {
                    actions = StringHelper.GetCompanyUpdateRequest,
                    settings = kvpList
                };
                // A blank Feature adds no setting, but the request is still posted with an empty
                // settings list. For example, {"Feature":" "} posts zero settings.
                if (!string.IsNullOrWhiteSpace(jsonObj.Feature))
                {
                    SetParameterInfoTypeAndValue builder = new SetParameterInfoTypeAndValue();
                    builder.key = StringHelper.WebsiteConfig;
                    builder.value = jsonObj.Feature;
                    kvpList.Add(builder);
                }
                return PostSetParameter(response);
            }
            catch (Exception ex)
            {
                LogWriter.CommLog.WriteLog(StringHelper.SetCompanyTalkorSetServer, ex);
                // As with the home page setting, failures are logged and reported as null.
                return null;
            }
        }

        /// <summary>
        /// 从服务器端获取基本设置-扩展设置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitFrmTalkorSet()
        {
            try
            {
                string[] accessibilies = new string[] { StringHelper.WebsiteConfig };
                // This follows the same cached read as InitFrmServerRobot, but for the
                // WebsiteConfig key. Errors are logged under the same tag as InitFrmServerRobot.
                return (string)PublicData.Instance._SystemBackgroundThread.GetCachedValue(StringHelper.GetCompanyInfo, accessibilies);
            }
            catch (Exception ex)
            {
                LogWriter.CommLog.WriteLog(StringHelper.InitFrmServerRobotError, ex);
                return "";
            }
        }
        #endregion
    }
}
