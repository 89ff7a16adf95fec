/*
 * Sends an action and text to another window as a WM_COPYDATA message (74) whose payload is an
 * encrypted JSON envelope. Each overload builds {msgtype, msgtext:{action,text}, sendid} and
 * parses the target id string into a window handle. The four-argument overload also carries a
 * callback name, URL-encodes the JSON before encrypting it, and uses PublicData.CurrentAppid as
 * the sender id. The first overload logs failures, while the second shows them in a message box.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 向接收窗口发送指令
    /// </summary>
    class AppSendParaUtil
    {
        /// <summary>
        /// 发起人，请求事件
        /// </summary>
        public static void SendToLRAppPara(object RecvWindowID, object action, object text)
        {
            // A three-argument call binds to this overload, because C# prefers a candidate that
            // needs no optional-parameter default.
            try
            {
                // An empty or null target means there is no receiver, so nothing is sent.
                if (string.IsNullOrEmpty((string)RecvWindowID)) return;

                // The id must be decimal text that fits an Int32, for example "131330" becomes
                // handle 131330; anything else throws into the catch.
                IntPtr sendToWindow = (IntPtr)int.Parse((string)RecvWindowID);

                JObject data;
                string newParameter = "";
                ImportFromDLL.COPYDATASTRUCT data_copy = new ImportFromDLL.COPYDATASTRUCT();

                data = new JObject();
                data["action"] = (string)action;
                data["text"] = (string)text;

                JObject jsonContent = new JObject();
                jsonContent["msgtype"] = "EllaTec";
                jsonContent["msgtext"] = data;
                // The sender id here is the current process handle, not a window id.
                jsonContent["sendid"] = (JToken)Process.GetCurrentProcess().Handle.ToString();

                newParameter = (string)jsonContent.ToString(Newtonsoft.Json.Formatting.None);
                newParameter = (string)TorvoNo.EnStringNew((string)newParameter, "EllaTec", EnumTorvoNoKey.CurrentSystemKey);

                data_copy.lpData = (string)newParameter;
                // cbData counts UTF-16 bytes, two per character of the encrypted string.
                data_copy.cbData = Encoding.Unicode.GetBytes(newParameter).Length;

                // The wParam carries the same process handle that was written as sendid.
                ImportFromDLL.SendMessage((IntPtr)sendToWindow, 74, (IntPtr)Process.GetCurrentProcess().Handle, ref data_copy);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "AppSendParaUtil SendToLRAppPara Error:");
            }
        }

        /// <summary>
        /// 发起人，请求事件 带回调
        /// </summary>
        public static void SendToLRAppPara(object RecvWindowID, object action, object text,string callbackfunction="")
        {
            try
            {
                // This overload has no empty check; a null or non-numeric id makes int.Parse
                // throw, and the catch shows the message box.
                IntPtr sendToWindow = (IntPtr)int.Parse((string)RecvWindowID);
                IntPtr sendFromWindow = (IntPtr)int.Parse((string)PublicData.CurrentAppid);
                JObject data;
                string newParameter = "";
                ImportFromDLL.COPYDATASTRUCT data_copy = new ImportFromDLL.COPYDATASTRUCT();

                data = new JObject();
                data["action"] = (string)action;
                data["text"] = (string)text;

                JObject jsonContent = new JObject();
                jsonContent.Add("msgtype", (JToken)Application.ProductName);
                jsonContent.Add("msgtext", (JToken)data);
                jsonContent.Add("sendid", (JToken)sendFromWindow.ToString());
                //加入回调原始JS
                jsonContent.Add("callbackfunction", (JToken)callbackfunction);

                // The JSON is URL-encoded first, so the receiver has to decrypt and then
                // URL-decode it.
                newParameter = (string)HttpUtility.UrlEncode((string)jsonContent.ToString(Newtonsoft.Json.Formatting.None));

                data_copy.lpData = (string)TorvoNo.EnString(newParameter, "EllaTec", 0);
                data_copy.cbData = Encoding.Unicode.GetBytes(newParameter).Length;
                ImportFromDLL.SendMessage((IntPtr)sendToWindow, 74, (IntPtr)sendFromWindow, ref data_copy);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
