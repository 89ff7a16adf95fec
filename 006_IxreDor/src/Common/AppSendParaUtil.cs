/*
 * Sends a command to another application in one of two ways. The one-argument overload puts the
 * site id, login name, client type 4 and a type tag into a compact JSON string, wraps it with the
 * action in a ProcessMessage whose sender is this process's main window handle, and passes it to
 * SendProcessMessage.Send. The targeted overload nests the action and text in an envelope with
 * message type, sender handle and callback name, URL-encodes it and delivers it with a WM_COPYDATA
 * SendMessage. Both catch every exception and log it through ErrorLog.AddDebug instead of
 * rethrowing.
 */
using IxreDor.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Text;
using System.Web;

namespace IxreDor.Common
{
    class AppSendParaUtil
    {

        #region=====  向终端应用程序传大数据  =====

        /// <summary>
        /// 向终端应用程序发送指令
        /// </summary>
        /// <param name="action">自定义指令</param>
        public static void SendToLRAppPara(object action)
        {
            try
            {
                JObject ActionJObject = new JObject();
                // The cast needs action to be a string or null; any other type throws
                // InvalidCastException, which the catch below logs.
                ActionJObject[CommonData.action] = (string)action;

                #region 通过Json生成
                JObject p = new JObject();
                p.Add(CommonData.websiteid, PublicData.Instance.InitData.WebSiteID);
                p.Add(CommonData.loginname, PublicData.Instance.InitData.LoginName);
                p.Add(CommonData.clienttype, 4);
                p.Add(CommonData.type, CommonData.SendToLRAppPara);
                // The parameters are stored as serialized JSON text, not as a nested object, so
                // the receiver must parse this field a second time.
                ActionJObject[CommonData.text] = p.ToString(Formatting.None);

                ProcessMessage processMessage = new ProcessMessage();
                processMessage.msgtype = CommonData.SendToLRAppPara;
                processMessage.msgtext = JsonConvert.SerializeObject(ActionJObject);
                // The sender id is the handle's value as decimal text, for example "0" when the
                // process has no main window.
                processMessage.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(processMessage);
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug(TordeLioCommonData.SendSystemMessage1006, ex);
            }
        }


        /// <summary>
        /// 向指定窗体发送指令和数据
        /// </summary>
        /// <param name="RecvWindowID">目标应用程序窗体句柄值</param>
        /// <param name="action">自定义指令</param>
        /// <param name="text">自定义数据</param>
        /// <param name="callbackfunction">回调函数名称</param>
        public static void SendToLRAppPara(object RecvWindowID, object action, object text, string callbackfunction = "")
        {
            try
            {
                // RecvWindowID must be a string holding a decimal int; "1234" gives handle 1234,
                // while non-numeric or out-of-range text throws and nothing is sent.
                IntPtr hearder = new IntPtr(int.Parse((string)RecvWindowID));
                JObject ActionJObject = new JObject();
                IntPtr commitWinID = Process.GetCurrentProcess().MainWindowHandle;
                
                ActionJObject[CommonData.action] = (string)action;
                ActionJObject[CommonData.text] = (string)text;

                JObject ID_Value_Json = new JObject();
                ID_Value_Json.Add(CommonData.msgtype, CommonData.SendToLRAppPara);
                // Here msgtext is a nested JSON object, unlike the string field built by the first
                // overload.
                ID_Value_Json.Add(CommonData.msgtext, ActionJObject);
                ID_Value_Json.Add(CommonData.sendid, commitWinID.ToString());
                ID_Value_Json.Add(CommonData.callbackfunction, callbackfunction);

                // URL encoding turns spaces into + and reserved characters into %XX, so the
                // receiver has to URL-decode the text before parsing it.
                string desSendData = HttpUtility.UrlEncode(ID_Value_Json.ToString(Formatting.None));
                byte[] bytes = Encoding.Unicode.GetBytes(desSendData);

                ImportFromDLL.COPYDATASTRUCT Data = new ImportFromDLL.COPYDATASTRUCT();
                // The length is the UTF-16 byte count of the URL-encoded text, two bytes per
                // character, so 10 characters give 20.
                Data.cbData = bytes.Length;//消息体的长度
                Data.lpData = TorvoNo.EnString(desSendData, CommonData.TorvoNoHTMLJSON, 0);//消息体
                // SendMessage is synchronous and returns only after the target window has handled
                // WM_COPYDATA. This window's handle goes in wParam as the sender.
                ImportFromDLL.SendMessage(hearder, CommonData.WM_COPYDATA, commitWinID, ref Data);

            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug(TordeLioCommonData.SendSystemMessage1006, ex);
            }
        }

        #endregion =====  向终端应用程序传大数据  =====
    }
}
