/*
 * Sends data from this process to another window. SendProcessInfo nests site and user fields as a
 * JSON string inside a ProcessMessage for SendProcessMessage.Send. SendCopyData wraps the caller's
 * payload in a URL-encoded JSON envelope and sends it as WM_COPYDATA. Both catch every exception
 * and only log it through MyDebug.
 */
using TalleRel.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Text;
using System.Web;

namespace WindowMessaging
{
    /// <summary>
    /// CopyDataMessage 发送给主程序
    /// </summary>
    internal class MessageSender
    {
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// sendId must be a string or null; any other type makes the cast throw, which is caught
        /// and logged.
        /// </summary>
        public static void SendProcessInfo(object sendId)
        {
            try
            {
                JObject msgJo = new JObject();
                msgJo["sendid"] = (string)sendId;
                JObject jo = new JObject();
                jo.Add("siteid", SystemPara.Siteid);
                jo.Add("username", SystemPara.UserName);
                jo.Add("carno", 5);
                jo.Add("stamptype", "SendDataCopyString");
                // DataStr holds the inner object as a compact JSON string, so the receiver has to
                // parse JSON twice.
                msgJo["DataStr"] = jo.ToString(Newtonsoft.Json.Formatting.None);
                ProcessMessage processMsg = new ProcessMessage();
                processMsg.msgtype = "SendDataCopyString";
                processMsg.msgtext = JsonConvert.SerializeObject(msgJo);
                processMsg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(processMsg);
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex.Message);
            }
        }


        /// <summary>
        /// 向主窗口发送数据
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="sendId"></param>
        /// <param name="lParam"></param>
        /// <param name="targetName"></param>
        public static void SendCopyData(object wParam, object sendId, object lParam, string targetName="")
        {
            try
            {
                // wParam must be a string holding a decimal integer, or the cast or parse throws
                // and is logged; the value is passed to SendMessage as its first argument.
                IntPtr WParam = (System.IntPtr)int.Parse((System.String)wParam);
                IntPtr hWnd = ImportFromDLL.FindWindow(null, "LREasyWinERPForm");
                // A window that is not found yields handle 0, so Target is sent as "0".
                IntPtr targetHandle = (System.IntPtr)int.Parse(hWnd.ToString());
                JObject jo = new JObject();
                jo["sendid"] = (string)sendId;
                jo["DataStr"] = (string)lParam;
                JObject joLParam = new JObject();
                joLParam.Add("Key1", "SendDataCopyString");
                joLParam.Add("Key2", jo);
                joLParam.Add("Target", targetHandle.ToString());
                joLParam.Add("TargetName", targetName);
                MyDebug.debug("Sending: " + joLParam.ToString(Newtonsoft.Json.Formatting.None));
                // URL encoding leaves only ASCII characters, so the UTF-16 byte count is twice the
                // length: "{}" becomes "%7b%7d", which is 6 chars, so cbData is 12.
                string json = HttpUtility.UrlEncode(joLParam.ToString(Newtonsoft.Json.Formatting.None));
                ImportFromDLL.COPYDATASTRUCT cds = new ImportFromDLL.COPYDATASTRUCT();
                cds.cbData = Encoding.Unicode.GetBytes(json).Length;
                // lpData comes from TorvoNo.EnString, so its byte length has to match cbData as
                // counted above.
                cds.lpData = TorvoNo.EnString(json, "SendDataCopyString", false);
                ImportFromDLL.SendMessage(WParam, WM_COPYDATA, targetHandle, ref cds);
            }
            catch (Exception ex)
            {
                
                MyDebug.debug("发送失败:+ " + ex.Message);
            }
        }
    }
}
