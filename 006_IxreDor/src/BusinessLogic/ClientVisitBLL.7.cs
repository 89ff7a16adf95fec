/*
 * Handles a browser call that syncs chat message records. It reads site and account values from
 * the V8 handler arguments and posts a request built from them to a remote service. If the service
 * answers with code "1", it awaits SynMessageRecordData with the parsed time and the siteId
 * returned by the service, and folds that result into the shared asycState flag. Once the try
 * block is entered, the page is always told through a JavaScript callback whether the sync
 * finished.
 */
using IxreDor.Common;
using IxreDor.Model;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using Chromium.Remote;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 客户端的和浏览器进行交互的类
    /// </summary>
    public partial class ClientVisitBLL : JSObject
    {
        /// <summary>
        /// 加载微屋会话列表(用来接收浏览器异步请求的入口)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void LoadMicChatSession(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string dbFilePath = IxreDor.Common.PublicClass.GetTordeLioDataPath(IxreDor.Common.PublicClass.currentSiteId + "\\", IxreDor.Common.PublicClass.chatAndMsgDbFileName);
            JObject jsonData = new JObject();

            string isSuccess = string.Empty;
            string siteId = string.Empty;
            string accountId = string.Empty;
            string accountName = string.Empty;
            string accountLoginName = string.Empty;
            string lastTime = string.Empty;
            bool isFinished = false;
            // The five arguments at indexes 0 to 4 are read only when the first one is non-empty;
            // otherwise every value stays an empty string.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {

                siteId = e.Arguments[0].ToString();
                accountId = e.Arguments[1].ToString();
                accountName = e.Arguments[2].ToString().Trim();
                accountLoginName = e.Arguments[3].ToString().Trim();
                lastTime = e.Arguments[4].ToString().Trim();

            }

            // Parsing runs before the try block, so an empty or unparsable lastTime throws here
            // and the finally callback below is not reached.
            DateTime time = DateTime.Parse(lastTime);
            try
            {
                try
                {
                    // The hour of lastTime in 24-hour form is sent as mtlkey, so a time of 14:05
                    // gives 14.
                    int currentLimitCount = Convert.ToInt32(time.ToString("HH"));
                    JObject jsobj2 = new JObject();
                    jsobj2.Add("siteId", new JValue(siteId));
                    jsobj2.Add("accounId", new JValue(accountId));
                    jsobj2.Add("talkerLoginName", new JValue(Common.PublicData.Instance.InitData.LoginName));
                    jsobj2.Add("accounLoginName", new JValue(accountLoginName));
                    jsobj2.Add("mtlkey", new JValue(currentLimitCount));
                    string mothedname = "LoadMicChatSession";
                    int interfaceType = 4;
                    string srvUrl1 = string.Format("https://data.service.example/api/referto/GetTalkerSessionLstEx?mothedname={0}&interfaceType={1}&siteId={2}", mothedname, interfaceType, IxreDor.Common.PublicClass.currentSiteId);
                    // This string is passed with the compact JSON and 1 to TorvoNo.EnString, and
                    // the result is posted as the request body.
                    string interface1 = interfaceType.ToString() + TorvoNo.NamespaceName + IxreDor.Common.PublicClass.currentSiteId;
                    string jsonData1 = IxreDor.Common.HttpUtil.SendHttpPost(srvUrl1, TorvoNo.EnString(jsobj2.ToString(Formatting.None), interface1, 1));
                    jsonData = (JObject)JsonConvert.DeserializeObject(jsonData1);
                    // currentData holds JSON text nested inside the response, so it is
                    // deserialized a second time; its siteId is passed on to the sync.
                    JObject jsoncurrdata = (JObject)JsonConvert.DeserializeObject(jsonData["currentData"].ToString());
                    string data = jsoncurrdata["siteId"].ToString();
                    string msg = jsoncurrdata["msg"].ToString();
                    System.Threading.Thread.Sleep(500);
                    if (jsonData["code"].ToString() == "1")
                    {
                        bool result = await SynMessageRecordData(time, data);
                        // asycState is shared state, and this AND can only keep it true or turn it
                        // false; it never sets it back to true.
                        asycState = result && asycState;
                        if (!asycState)
                        {
                            isSuccess = "-1";
                        }
                        else
                        {
                            isSuccess = "1";
                            isFinished = true;
                        }
                    }
                    else
                    {
                        isSuccess = "-1";
                    }
                }
                catch (Exception ex)
                {
                    // Failed requests, missing keys and failed casts all end here and are logged.
                    ErrorLog.AddDebug("异步数据延时错误：", ex);
                    isSuccess = "-1";
                }
            }
            finally
            {
                // The callback runs in finally, so the page is notified after a success, a non-1
                // code or a caught error, with isFinished's text as the first argument.
                ClientVisitBLL.pForm.GlobalObject.Browser.ExecuteJavascript(TorvoNo.NamespaceName + ".Mic.chatPanel.SyncMicMessageFinished(" + isFinished.ToString() + ",\"\");");
            }

        }
    }
}
