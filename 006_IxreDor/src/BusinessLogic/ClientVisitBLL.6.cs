/*
 * Connects blacklist handling and the auto-send cooldown between the embedded browser page and the
 * server. InitBlackInfoFrmServer posts the site ID to the server's Search endpoint and returns the
 * response's retString field. DelBlackMenu takes the page's argument and queues it as a
 * "deleteblack" task on the shared background thread instead of contacting the server itself.
 * SetDeleteBlackServer wraps a parameter string with the site ID and sends it through
 * ServiceHelper. CheckSendTime enforces a 30-minute gap after the recorded send time by running
 * script in a named frame.
 */
using System;
using IxreDor.Common;
using IxreDor.Model;
using System.Data.SQLite;
using IxreDor.Model.Jsons;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Model.Jsons.SetParameter;
using Net.HtmlUI.ChromiumCore;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 发送访问数据业务处理类
    /// </summary>
    public partial class ClientVisitBLL : JSObject
    {
        //描述：从服务端获取黑名单数据
        //日期：20171110
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitBlackInfoFrmServer(string param)
        {
            try
            {
                //组合访问数据
                IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel reqModel = new IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel();
                reqModel.webSiteID = IxreDor.Common.PublicData.Instance.InitData.WebSiteID;
                string jsonParameter = JsonConvert.SerializeObject(reqModel);
                // The request goes as a JSON body to the configured server URL with "/Search/"
                // appended.
                string postUrl = Common.PublicData.Instance.InitData.QuickApp_Server_URL + "/Search/";

                string backString = Common.HttpUtil.SendHttpPost(postUrl, jsonParameter);
                
                // Any failure here falls into the catch and yields an empty string. This includes
                // an unparsable response, or a response without retString, where the indexer gives
                // null and ToString throws.
                JObject jo=JObject.Parse(backString);
                string retString = jo["retString"].ToString();
                return retString;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("InitBlackInfoFrmServer", ex);
                return "";
            }
        }


        //描述：B端删除黑名单客户
        //日期：20171110
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DelBlackMenu(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Only the first JavaScript argument is read, and it is passed through unchanged as
            // the task's parameter.
            string param = e.Arguments[0].ToString();
            ModThreadBack thread = new ModThreadBack();            
            thread.TaskName = "deleteblack";
            thread.Para = param;
            PublicData.Instance._SystemBackgroundThread.AddTask(thread);
        }

        //描述：B端删除黑名单客户
        //日期：20171113
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetDeleteBlackServer(string param,out bool setHeaderImgResult)
        {
            // This is set before the try, so the out value is true on both success and failure.
            // Callers must check the returned model, which is null on failure.
            setHeaderImgResult = true;

            try
            {
                //组合访问数据
                SetIBlackInfoModel reqModel1 = new SetIBlackInfoModel();
                reqModel1.webSiteID = IxreDor.Common.PublicData.Instance.InitData.WebSiteID;
                reqModel1.conversationParams = param;
                SetIBlackInfoModel reqModel = reqModel1;
                return ServiceHelper.SetDeleteBlackInfoServer(reqModel);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SetDeleteBlackServer", ex);
                return null;
            }
        }

        //描述：检查自动发送的发送时间
        //日期：20180407
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckSendTime(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (String.IsNullOrEmpty(IxreDor.Common.PublicClass.sendTime))
            {
                pForm.Chromium.Browser.GetFrame(IxreDor.Common.PublicClass.pGetBagMenuFrmName).ExecuteJavaScript("");
                return;
            }
            // Convert.ToDateTime throws on an unparsable sendTime, and nothing here catches it, so
            // the exception leaves the handler.
            DateTime dt = Convert.ToDateTime(IxreDor.Common.PublicClass.sendTime);
            TimeSpan ts = DateTime.Now - dt;
            if (ts.TotalMinutes < 30)
            {
                DateTime nowTime = DateTime.Now;
                // Adding the remaining minutes to now lands on sendTime plus 30. For example, sent
                // at 10:00 and checked at 10:12 gives 12 minutes elapsed, 18 are added, and the
                // tip shows 10:30.
                nowTime = nowTime.AddMinutes(30 - ts.TotalMinutes);
                pForm.Chromium.Browser.GetFrame(IxreDor.Common.PublicClass.pGetBagMenuFrmName).ExecuteJavaScript(@"ShowAllowMassTips('请在" + nowTime.ToString("HH:mm") + "后使用');");
            }
            else
            {
                pForm.Chromium.Browser.GetFrame(IxreDor.Common.PublicClass.pGetBagMenuFrmName).ExecuteJavaScript("");
            }
        }
    }
}
