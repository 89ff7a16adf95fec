/*
 * Exposes three JavaScript functions to the embedded Chromium page for red-packet reply settings;
 * each handler only wraps its argument in a ModThreadBack task and queues it on the shared
 * background thread. Separately, public static methods do the server work: they attach the site ID
 * from PublicData and call the service helpers, or post to the quick app server. Exceptions in
 * these methods are logged and turned into a null or empty-string result.
 */
using System;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;
using System.Windows.Forms;
using IxreDor.Common;

namespace IxreDor.BusinessLogic
{
    //回复红包页面
    class RedPacketReply : JSObject
    {
        object pForm;

        internal RedPacketReply(frmMain parentForm)
        {
            pForm = parentForm;


            // The same strings are reused below as the TaskName of each queued task.
            AddFunction("setRedmessage").Execute += SetRedMessage;

            AddFunction("deleteRedInfo").Execute += DeleteRedInfo;

            AddFunction("InitRedPacketInfoFrm").Execute += InitRedPacketInfoFrm;

        }
        private void SetRedMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Only the first JavaScript argument is read, as a string.
            var param = ((object[])e.Arguments)[0].ToString();
            ModThreadBack bg = new ModThreadBack();
            bg.Para = param;
            bg.TaskName = "setRedmessage";
            PublicData.Instance._SystemBackgroundThread.AddTask(bg);

        }

        public static TalleRel.Model.Jsons.SetParameter.SetParaResultModel SetSetRedMessageServer(object param, out bool setHeaderImgResult)
        {
            Newtonsoft.Json.Linq.JArray arry;

            // Appending "" turns a null parameter into "", so null or empty input sends an empty
            // JSON array as msgdata.
            var res = string.IsNullOrEmpty(param + "") == false;
            if (res)
            {
                // Parsing runs before the try block, so malformed JSON is thrown to the caller
                // rather than logged.
                arry = Newtonsoft.Json.Linq.JArray.Parse(param + "");
            }
            else
            {
                arry = new Newtonsoft.Json.Linq.JArray();
            }

            // The out flag is set to true before any work and is never cleared, so only a null
            // return signals failure.
            setHeaderImgResult = true;
            try
            {
                IxreDor.Model.Jsons.SetIRedPacketInfoModel ps = new IxreDor.Model.Jsons.SetIRedPacketInfoModel
                {
                    siteid = PublicData.Instance.InitData.WebSiteID
                };

                ps.msgdata = arry;

                var info = Common.ServiceHelper.SetParameterRed(ps);
                return info;
            }
            catch (Exception ex) { Common.ErrorLog.AddDebug("SetSetRedMessageServer", ex); return null; }

        }

        private void DeleteRedInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            var param = ((object[])e.Arguments)[0].ToString();

            ModThreadBack bg = new ModThreadBack();
            bg.Para = param;
            bg.TaskName = "deleteRedInfo";
            PublicData.Instance._SystemBackgroundThread.AddTask(bg);
        }

        public static TalleRel.Model.Jsons.SetParameter.SetParaResultModel SetDeleteRedInfoServer(object param, out bool setHeaderImgResult)
        {
            setHeaderImgResult = true;
            try
            {
                IxreDor.Model.Jsons.SetIRedPacketInfoModel ps = new IxreDor.Model.Jsons.SetIRedPacketInfoModel
                {
                    siteid = PublicData.Instance.InitData.WebSiteID
                };
                // A non-numeric id such as "abc" makes int.Parse throw inside the try, which is
                // logged and returns null.
                ps.id = int.Parse(param + "");
                var info = Common.ServiceHelper.SetDeleteRedPacketInfoServer(ps);
                return info;
            }
            catch (Exception ex) { Common.ErrorLog.AddDebug("SetDeleteRedInfoServer", ex); return null; }
        }


        private void InitRedPacketInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var param = "";
            // The task is queued only when the site is not past due and isAdmin is not "1";
            // otherwise the call does nothing.
            if (!(PublicClass.isSitePastDue || PublicClass.isAdmin == "1"))
            {
                ModThreadBack bg = new ModThreadBack();
                // No parameter is needed for this task, so Para is the empty string.
                bg.Para = param;
                bg.TaskName = "InitRedPacketInfoFrm";
                PublicData.Instance._SystemBackgroundThread.AddTask(bg);
            }


        }
        public static string InitReplyInfoFrmServer()
        {
            try
            {
                IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel pr = new IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel();

                pr.siteid = PublicData.Instance.InitData.WebSiteID;
                var strjson = Newtonsoft.Json.JsonConvert.SerializeObject(pr);

                string result = "";

                // Posts a JSON body holding only siteid to the GetNewParameter endpoint.
                var url = PublicData.Instance.InitData.QuickApp_Server_URL + "/GetNewParameter";

                result = Common.HttpUtil.SendHttpPost(url, strjson);

                var json = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(result));
                // A missing red_envelope field becomes "" through the string concatenation.
                var alertread = json["red_envelope"] + "";
                return alertread;
            }
            catch (Exception ex) { IxreDor.Common.ErrorLog.AddDebug("InitRedPacketInfoFrm", ex); return ""; }
        }
    }
}
