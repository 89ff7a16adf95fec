/*
 * Exposes three JavaScript-callable functions to a Chromium page, and each handler hands the
 * page's input to the shared background thread as a named task instead of working inside the
 * script callback. The public static helpers read the site ID from shared init data, build a
 * request model, call the server and return its result. Any exception inside their try blocks is
 * logged and turned into null or an empty string, so callers must check for those.
 */
using System;
using System.Windows.Forms;
using System.Web.UI;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace App.Bridge
{
    class ScriptBridge : Net.HtmlUI.ChromiumCore.JSObject
    {
        IxreDor.frmMain frmMainInstance;

        internal ScriptBridge(IxreDor.frmMain frmMain)
            : base()
        {
            // The form is stored at construction and the three functions are registered here, so
            // the script can call them from the first page load.
            frmMainInstance = frmMain;

            //报单
            AddFunction("BetClick").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(BetClick_Execute);
            AddFunction("GetWebUserInfo").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetWebUserInfo_Execute);
            AddFunction("SaveSetting").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(SaveSetting_Execute);
        }

        #region 保存我猜
        private void BetClick_Execute(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Assumes the script passed at least one argument, and takes only the first one as
            // text.
            string para = e.Arguments[0].ToString();

            // The queued item carries just the task name and the raw text, and the script gets no
            // return value or completion signal.
            ModThreadBack mtb = new ModThreadBack();
            mtb.TaskName = "BetClick";
            mtb.Para = para;
            IxreDor.Common.PublicData.Instance._SystemBackgroundThread.AddTask(mtb);
        }

        /// <summary>
        /// isDate is set to true before the try, so it is always assigned when the method returns
        /// normally.
        /// </summary>
        public static IxreDor.Model.Jsons.SetParameter.SetParaResultModel SetGuessParameters(string para, out bool isDate)
        {
            IxreDor.Model.Jsons.SetIGuessLikeInfoModel requestModel = new IxreDor.Model.Jsons.SetIGuessLikeInfoModel();
            JArray index = new JArray();

            // A null or empty para leaves the empty array, so the request is sent with no message
            // data.
            if (!string.IsNullOrEmpty(para))
            {
                // This parse runs before the try, so malformed JSON throws out of the method and
                // is not logged here.
                index = JArray.Parse(para);
            }

            isDate = true;
            try
            {
                IxreDor.Model.Jsons.SetIGuessLikeInfoModel request = new IxreDor.Model.Jsons.SetIGuessLikeInfoModel
                {
                    siteid = IxreDor.Common.PublicData.Instance.InitData.WebSiteID,
                    msgdata = index
                };
                return IxreDor.Common.ServiceHelper.SetParameterGuess(request);
            }
            catch (System.Exception ext)
            {
                IxreDor.Common.ErrorLog.AddDebug("JS.frmMain.SetBet", ext);
                return null;
            }
        }
        #endregion

        #region 保存设置
        private void SaveSetting_Execute(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string para = e.Arguments[0].ToString();

            ModThreadBack mtb = new ModThreadBack();
            mtb.TaskName = "SaveSetting";
            mtb.Para = para;
            IxreDor.Common.PublicData.Instance._SystemBackgroundThread.AddTask(mtb);
        }

        /// <summary>
        /// para must be integer text: "42" gives id 42, while "abc" or null makes int.Parse throw,
        /// which is logged under the SaveSetting tag and returns null.
        /// </summary>
        public static IxreDor.Model.Jsons.SetParameter.SetParaResultModel DeleteGuessLikeInfo(string para, out bool isDate)
        {
            IxreDor.Model.Jsons.SetIGuessLikeInfoModel requestModel = new IxreDor.Model.Jsons.SetIGuessLikeInfoModel();
            JObject index = new JObject();


            isDate = true;
            try
            {
                IxreDor.Model.Jsons.SetIGuessLikeInfoModel request = new IxreDor.Model.Jsons.SetIGuessLikeInfoModel
                {
                    siteid = IxreDor.Common.PublicData.Instance.InitData.WebSiteID,
                    id =int.Parse (para),
                };
                return IxreDor.Common.ServiceHelper.SetDeleteGuessLikeInfoServer(request);
            }
            catch (System.Exception ext)
            {
                IxreDor.Common.ErrorLog.AddDebug("JS.frmMain.SaveSetting", ext);
                return null;
            }
        }
        #endregion

        #region 获取参数数据 SendHttpPost
        private void GetWebUserInfo_Execute(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // When the site is past due or the admin flag is the string "1", nothing is queued and
            // the script gets no signal.
            if (IxreDor.Common.PublicClass.isSitePastDue || IxreDor.Common.PublicClass.isAdmin == "1")
            {
                return;
            }

            String para = "";
            ModThreadBack mtb = new ModThreadBack();
            mtb.TaskName = "GetWebUserInfo";
            mtb.Para = para;
            IxreDor.Common.PublicData.Instance._SystemBackgroundThread.AddTask(mtb);
        }

        /// <summary>
        /// Posts {siteid} as JSON and returns the response's "rs" field as text, or "" on any
        /// failure.
        /// </summary>
        public static string GetParameterValue()
        {
            try
            {
                IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel request = new IxreDor.Model.Jsons.GetParameter.GetParameterRequestModel();
                request.siteid = IxreDor.Common.PublicData.Instance.InitData.WebSiteID;
                string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(request);

                // The base URL is joined directly to the path, so it must end with a slash.
                String url = IxreDor.Common.PublicData.Instance.InitData.QuickApp_Server_URL + "api/GetLolaPngWin32/DataInfo";

                String result = IxreDor.Common.HttpUtil.SendHttpPost(url, jsonStr);
                JObject resultJson = (JObject)JsonConvert.DeserializeObject(result);

                // A missing "rs" field or a non-object response throws here and falls through to
                // the empty-string return.
                String rs = resultJson["rs"].ToString(); ;

                return rs;
            }
            catch (System.Exception ext)
            {
                IxreDor.Common.ErrorLog.AddDebug("GetWebUserInfo", ext);
                return "";
            }
        }
        #endregion
    }
}
