/*
 * Sends JSON messages from this program to other windows and logs any exception through MyDebug
 * without rethrowing. The one-argument overload wraps an action together with site, user and
 * main-window handle into a ProcessMessage and passes it to SendProcessMessage. The other overload
 * builds a URL-encoded envelope and delivers it straight to a given window handle with
 * WM_COPYDATA.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Diagnostics;
using System.Web;

namespace ObviNor.Common
{
    class AppSendParaUtil
    {
        /// <summary>
        /// 上传商务通主控程序
        /// </summary>
        public static void SendToLRAppPara(string action)
        {
            try
            {
                MyDebug.debug("formid：" + Process.GetCurrentProcess().MainWindowHandle.ToInt32().ToString());
                JObject obj = new JObject();
                obj["action"] = action;
                JObject tempobj = new JObject();
                tempobj.Add("siteid", SystemPara.Siteid);
                tempobj.Add("userid", SystemPara.UserName);
                // formid is the main window handle as a number, the same value logged above; it is
                // zero when the process has no main window.
                tempobj.Add("formid", Process.GetCurrentProcess().MainWindowHandle.ToInt32());
                tempobj.Add("appname", "ObviNor");
                // text holds the payload as a compact JSON string, so msgtext ends up with escaped
                // JSON nested inside JSON.
                obj["text"] = tempobj.ToString(Newtonsoft.Json.Formatting.None); ;

                ProcessMessage sendMessage = new ProcessMessage();
                sendMessage.msgtype = "ObviNor";
                sendMessage.msgtext = JsonConvert.SerializeObject(obj);
                sendMessage.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(sendMessage);
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex.Message);
            }
        }

        /// <summary>
        /// 向指定窗口发送消息
        /// </summary>
        public static void SendToLRAppPara(string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            try
            {
                // The receiver id must be a decimal window handle; anything else throws and is
                // only logged.
                IntPtr RecvWindowHwnd = (IntPtr)int.Parse(RecvWindowID);

                // Finds this program's form window by its title; if no window matches, iHandle is
                // zero and is sent as the sender id.
                int iHandle = int.Parse(ImportFromDLL.FindWindow(null, SystemPara.Siteid + "表单系统").ToString());
                JObject obj = new JObject();
                obj["action"] = action;
                obj["text"] = text;

                JObject sendMessageobj = new JObject();
                sendMessageobj.Add("msgtype", "ObviNor");
                // Unlike the other overload, msgtext here is a nested object, not a string.
                sendMessageobj.Add("msgtext", obj);
                sendMessageobj.Add("sendid", iHandle.ToString());
                sendMessageobj.Add("callbackfunction", callbackfunction);
                string text1 = HttpUtility.UrlEncode(sendMessageobj.ToString(Newtonsoft.Json.Formatting.None));
                ImportFromDLL.COPYDATASTRUCT cds;
                cds = default(ImportFromDLL.COPYDATASTRUCT);
                // URL encoding leaves only ASCII characters, so this UTF-16 byte count is twice
                // the text length; for example, 40 characters give 80.
                cds.cbData = Encoding.Unicode.GetBytes(text1).Length;
                cds.lpData = TorvoNo.EnString(text1);
                // 0x004A is WM_COPYDATA, and wParam carries the sender handle. SendMessage waits
                // until the receiver has handled the message.
                ImportFromDLL.SendMessage(RecvWindowHwnd, 0x004A, (IntPtr)iHandle, ref cds);
            }
            catch (Exception ex)
            {
                MyDebug.debug("AppSendParaUtil SendToLRAppPara Error:" + ex.Message);
            }
        }
    }
}
