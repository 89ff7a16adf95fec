/*
 * Packs an action and context into JSON and hands it to another process. The first overload builds
 * a payload from the site, the user and this process's main window handle, then passes it to
 * SendProcessMessage.Send. The second sends a URL-encoded, TorvoNo-encoded JSON payload straight
 * to a given window handle through the Windows WM_COPYDATA message. Both overloads catch every
 * exception and only log it through MyDebug, so callers get no failure signal.
 */
using System;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Common;
using System.Diagnostics;

namespace IxreDor.Common
{
    class AppSendParaUtil
    {
        //发送给LR插件参数
        public static void SendToLRAppPara(object action)
        {
            try
            {
                JObject jsonExtraData = new JObject();
                // The cast requires action to be a string; any other object type throws
                // InvalidCastException, which the catch below only logs.
                jsonExtraData["action"] = (string)action;

                JObject para = new JObject();
                para["siteid"] = SystemPara.Siteid;
                para["userid"] = SystemPara.UserName;
                para["apptype"] = 9;
                para["appname"] = "SolmeRel";
                para["formid"] = Process.GetCurrentProcess().MainWindowHandle.ToInt32();

                // The inner parameters are stored as a compact JSON string, so the outer JSON
                // carries them as an escaped string value rather than a nested object.
                jsonExtraData["text"] = para.ToString(Newtonsoft.Json.Formatting.None);

                ProcessMessage message = new ProcessMessage();
                message.msgtype = "SolmeRel";
                message.msgtext = JsonConvert.SerializeObject(jsonExtraData);
                message.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(message);
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex.Message);
            }
        }

        //发送给LR插件参数
        public static void SendToLRAppPara(object RecvWindowID, object action, object text, string callbackfunction = "")
        {
            try
            {
                // RecvWindowID must be a decimal string holding the target window handle, e.g.
                // "132456" becomes handle 132456; a non-string or non-numeric value throws and is
                // only logged.
                IntPtr hWnd = (IntPtr)int.Parse((string)RecvWindowID);

                // The sender id comes from a window found by its exact title; if no such window
                // exists, FindWindow returns zero and sendid becomes "0".
                IntPtr hwnd = ImportFromDLL.FindWindow(null, "头条抖音小程序");

                IntPtr toformid = (IntPtr)int.Parse(hwnd.ToString());

                JObject extra = new JObject();
                extra["action"] = (string)action;
                extra["text"] = (string)text;

                JObject para = new JObject();
                para["msgtype"] = "SolmeRel";
                para["msgtext"] = extra;
                para["sendid"] = toformid.ToString();
                para["callbackfunction"] = callbackfunction;

                MyDebug.debug("AppSendParaUtil SendToLRAppPara:" + para.ToString(Formatting.None));

                string strPara = para.ToString(Formatting.None);
                strPara = HttpUtility.UrlEncode(strPara);

                ImportFromDLL.COPYDATASTRUCT cds = new ImportFromDLL.COPYDATASTRUCT();

                cds.cbData = Encoding.Unicode.GetBytes(strPara).Length;

                cds.lpData = TorvoNo.EnString(strPara, "YOUR_ENCRYPTION_KEY", false);

                // 0x4A is WM_COPYDATA; SendMessage blocks until the receiving window has handled
                // it, and wParam carries the looked-up window handle.
                ImportFromDLL.SendMessage(hWnd, 0x4A, toformid, ref cds);
            }
            catch (Exception ex)
            {
                MyDebug.debug("AppSendParaUtil SendToLRAppPara Error:" + ex.Message);
            }
        }
    }
}
