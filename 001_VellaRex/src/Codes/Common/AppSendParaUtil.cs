/*
 * Sends messages to another application's window by two routes. The first overload builds a JSON
 * envelope holding the action, the text, this program's window ID and a callback name. It
 * URL-encodes the envelope, passes it through TorvoNo.EnString and delivers it with a Win32
 * WM_COPYDATA SendMessage to the window whose handle arrives as a decimal string. The second
 * overload packs site, user, main-window handle and app name into a ProcessMessage and hands it to
 * SendProcessMessage.Send. Both overloads log every exception to ErrorLog and return normally, so
 * callers get no failure signal.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Web;
using System.Windows.Forms;
using VellaRex.Codes.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Common
{
    public class AppSendParaUtil
    {
        /// <summary>
        /// Standard Win32 message ID for passing a block of data to a window in another process.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// 发送数据给窗体
        /// </summary>
        /// <param name="RecvWindowID">接收窗体的ID</param>
        /// <param name="text">参数</param>
        /// <param name="callbackfunction">返回窗体的回调方法名</param>
        /// <param name="action">要调用客户端方法</param>
        public static void SendToLRAppPara (string RecvWindowID, string action, string text, string callbackfunction = "")
        {
            try {
                // int.Parse throws on a non-numeric or out-of-range ID, so the catch logs it and
                // nothing is sent; handles are read as 32-bit values, so any ID above
                // Int32.MaxValue fails here.
                IntPtr context = new IntPtr(int.Parse(RecvWindowID));
                IntPtr ptrcopyhwnd = new System.IntPtr(Int32.Parse(AsApplication.CurrentAppid));//当前程序窗体的ID
                JObject msgtext = new JObject();
                JObject jsonpara = new JObject();
                string json;
                ImportFromDLL.COPYDATASTRUCT cds;
                    msgtext.Add("action", action);
                    msgtext.Add("text", text);
                    jsonpara.Add("msgtype", Application.ProductName);//窗体类型--可以是任何类型否则传主窗体的类型:Application.ProductName
                    jsonpara.Add("msgtext", msgtext);
                    jsonpara.Add("sendid", ptrcopyhwnd.ToString());
                    jsonpara.Add("callbackfunction", callbackfunction);
                    // Formatting.None gives compact single-line JSON of the form
                    // {"msgtype":…,"msgtext":{"action":…,"text":…},"sendid":…,"callbackfunction":…}
                    // before it is URL-encoded.
                    json = jsonpara.ToString(Formatting.None);
                    json = HttpUtility.UrlEncode(json);
                    cds = new ImportFromDLL.COPYDATASTRUCT();
                    // cbData is the UTF-16 byte count of the URL-encoded string, two bytes per
                    // character, so a 10-character string gives 20.
                    cds.cbData = Encoding.Unicode.GetBytes(json).Length;
                    cds.lpData = TorvoNo.EnString(json, "KEY_PLACEHOLDER", EnumTorvoNoKey.CurrentSystemKey);
                    // SendMessage blocks until the receiving window has handled the message; this
                    // window's ID goes in wParam so the receiver can tell who sent it.
                    ImportFromDLL.SendMessage (context, WM_COPYDATA, ptrcopyhwnd, ref cds);
            }
            catch (Exception ex) {
                ErrorLog.AddErrorLog (ex, "AppSendParaUtil SendToLRAppPara Error:");
            }
        }

        /// <summary>
        /// 公共调用客户端窗体方法
        /// </summary>
        /// <param name="action">Action.调用客户端方法</param>
        public static void SendToLRAppPara (string action)
        {
            try {
                JObject formidobj = new JObject();
                JObject jsonpara = new JObject();
                ProcessMessage pmsg;
                jsonpara.Add("action", action);
                formidobj.Add("siteid", AsApplication.Siteid);
                formidobj.Add("userid", AsApplication.Userid);
                // formid is this process's main window handle as an int, which is zero when the
                // process has no main window.
                formidobj.Add ("formid", Process.GetCurrentProcess().MainWindowHandle.ToInt32());
                formidobj.Add("appname","VellaRex");
                // text carries the inner object as a JSON string rather than a nested object, so
                // the receiver must parse twice.
                jsonpara.Add("text", formidobj.ToString(Formatting.None));
                pmsg = new ProcessMessage();
                pmsg.msgtype = "VellaRex";
                pmsg.msgtext = JsonConvert.SerializeObject (jsonpara);
                pmsg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send (pmsg);
            }
            catch (Exception ex) {
                ErrorLog.AddErrorLog (ex, "AppSendParaUtil SendToLRAppPara Error");
            }
        }
    }
}
